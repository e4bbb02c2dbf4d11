/*
 * Declares a memberless login request record; it carries no data, so any two instances compare
 * equal.
 */
namespace VelvaVan.Standard.Models.Web.Requests.Actions;

public record LoginActionRequest;
