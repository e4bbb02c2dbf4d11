namespace VelvaVan.Standard.Models.Web.Responses
{
#if PELVILIX
#endif

    public record UserInformation
    {
        public string? picture { get; set; }
        public string? type { get; set; }
        public string? email { get; set; }
        public string? eltezaId { get; set; }
        public string? user_id { get; set; }
        public string? lastName { get; set; }
        public string? firstName { get; set; }
    }
}
