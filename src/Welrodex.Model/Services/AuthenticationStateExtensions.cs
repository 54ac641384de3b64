/*
 * A user counts as logged in only with a non-blank identity name; a null anywhere gives false.
 */
using Microsoft.AspNetCore.Components.Authorization;

namespace Welrodex.Model.Services;

public static class AuthStateExtensions
{
	public static bool IsLoggedIn( this AuthenticationState state )
	{
		return !string.IsNullOrWhiteSpace( state?.User?.Identity?.Name );
	}
}
