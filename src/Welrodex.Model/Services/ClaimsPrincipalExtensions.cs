/*
 * Reads wallet, chain, user id, login method and profile flags from the first claim of each type.
 */
using System.Security.Claims;

namespace Welrodex.Model.Services;

public static class ClaimsPrincipalExtensions
{
	public static string GetWallet( this ClaimsPrincipal claims )
	{
		return claims?.Claims.FirstOrDefault( x => x.Type == ClaimTypes.Authentication )?.Value ?? string.Empty;
	}
	public static string GetChainId( this ClaimsPrincipal claims )
	{
		if ( claims == null )
		{
			return string.Empty;
		}
		// A null principal gives an empty string, but a principal lacking the claim gives "0x1".
		return claims.Claims.FirstOrDefault( x => x.Type == ClaimTypes.Country )?.Value ?? "0x1";
	}
	public static string GetUserId( this ClaimsPrincipal claims )
	{
		return claims?.Claims.FirstOrDefault( x => x.Type == "sub" )?.Value ?? string.Empty;
	}

	
	public static bool IsMethod( this ClaimsPrincipal claims, LoginMethod loginMethod )
	{
		// Matches the lower-cased enum name, so the claim value must be lower case; a null
		// principal gives false.
		return claims?.Claims.FirstOrDefault( x => x.Type == "method" )?.Value ==
		       loginMethod.ToString().ToLower();
	}

	public static bool HasClaim( this ClaimsPrincipal claims, ProfileClaims claim )
	{
		if ( claims == null )
		{
			return false;
		}
		// Unparsable or missing values give false.
		return Enum.TryParse<ProfileClaims>( claims.Claims.FirstOrDefault( x => x.Type == "claims" )?.Value, out var parsed )
		       && parsed.HasFlag( claim );
	}
}
