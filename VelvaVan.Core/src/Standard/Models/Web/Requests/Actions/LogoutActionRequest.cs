/*
 * Declares a memberless logout request record; it carries no data, so any two instances compare
 * equal.
 */
namespace VelvaVan.Standard.Models.Web.Requests.Actions;

public record LogoutActionRequest;
