using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pelvilix.Data.Converters;
using Pelvilix.Services.Contracts;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities.Bases
{
    /// <summary>
    /// Repeated here so the debugger display stays the same for user-owned entities.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{GetType().Name} {DebuggerInformation}")]
	public abstract class BaseUserEntity : BaseEntity, Pelvilix.Models.Contracts.IBaseUserEntity
    {
        /// <summary>
        /// Id of the user who created this object
        /// </summary>
        [JsonConverter(typeof(JsonTemplatedConverter<Guid?>))]
        [JsonProperty(PropertyName = "createdBy")]
        public Guid? CreatedBy { get; set; }

        /// <summary>
        /// Id of the last user who modified this object
        /// </summary>
        [JsonConverter(typeof(JsonTemplatedConverter<Guid?>))]
        [JsonProperty(PropertyName = "lastModifiedBy")]
        public Guid? ModifiedBy { get; set; }

        /// <summary>
        /// Owner ID
        /// </summary>
        [JsonIgnore]
        public Guid UserID { get; set; }

        /// <summary>
        /// Owner user
        /// </summary>
        [JsonIgnore]
        [ForeignKey(nameof(UserID))]
        public User User { get; set; }

        /// <summary>
        /// Verification of object before it needs to be added.
        /// </summary>
        protected override void VerifyBeforeAddProtected()
        {
            // Runs the base check first so any base-level rules apply before ownership fields are
            // filled in.
            base.VerifyBeforeAddProtected();

            // Null and Guid.Empty are both treated as unset and replaced by the current user from
            // settings; an existing author is kept.
            if (CreatedBy == Guid.Empty || CreatedBy == null)
                CreatedBy = _settingsService.UserID;

            if (ModifiedBy == Guid.Empty || ModifiedBy == null)
                ModifiedBy = _settingsService.UserID;

			// UserID is not nullable, so only Guid.Empty counts as missing.
			if (UserID == Guid.Empty)
				UserID = _settingsService.UserID;

			// ID already defaults to a new Guid, so this only matters when something explicitly
			// cleared it to Guid.Empty.
			if (ID == Guid.Empty)
				ID = Guid.NewGuid();
		}

        /// <summary>
        /// Verification of object before it needs to be updated.
        /// </summary>
        protected override void VerifyBeforeUpdateProtected()
        {
            // Same defaults as on add, so a record updated before ever being added still gets an
            // owner and an ID. ModifiedBy is not refreshed to the current user when it is already
            // set.
            base.VerifyBeforeUpdateProtected();

            if (CreatedBy == Guid.Empty || CreatedBy == null)
                CreatedBy = _settingsService.UserID;

            if (ModifiedBy == Guid.Empty || ModifiedBy == null)
                ModifiedBy = _settingsService.UserID;

			if (UserID == Guid.Empty)
				UserID = _settingsService.UserID;

			if (ID == Guid.Empty)
				ID = Guid.NewGuid();
		}
	}
}
