/*
 * Models a login outcome and the session it carries: user, token, wallet, chain, login method and
 * profile claims.
 */
using System.Text.Json.Serialization;

namespace Welrodex.Model.Services;

public class LoginResult
{
	/// <summary>
	/// Starts with an empty session, so Session is non-null on a new result.
	/// </summary>
	public UserSession Session { get; set; } = new UserSession();

	public bool SetEmail { get; set; }
	public bool SetNewsletter { get; set; }
	public bool EmailNotVerified { get; set; }
	public string Error { get; set; }
	public string Email { get; set; }

}

public class UserSession
{
	public string UserName { get; set; }
	public string Email { get; set; }
	public DateTimeOffset? Expiration { get; set; }

	public string Token { get; set; }

	public string Wallet { get; set; }
	/// <summary>
	/// For login with Metamask or WalletConnect
	/// </summary>
	public string ChainId { get; set; }
	/// <summary>
	/// Metamask or WalletConnect connection 
	/// </summary>
	public LoginMethod? Method { get; set; }

	/// <summary>
	/// Needs both a non-blank user name and a non-blank token; Expiration is not checked.
	/// </summary>
	[JsonIgnore] public bool IsAuthenticated => !string.IsNullOrWhiteSpace( UserName ) && !string.IsNullOrWhiteSpace( Token );

	public bool AaEnabled { get; set; }

	public ProfileClaims Claims { get; set; }
}
