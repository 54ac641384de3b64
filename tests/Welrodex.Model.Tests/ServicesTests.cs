/*
 * Tests the claim-reading extensions on ClaimsPrincipal and AuthenticationState, along with the
 * status flags of UserSession and StringResponse.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using Welrodex.Model.Services;

namespace Welrodex.Model.Tests;

public class ServicesTests
{
	private static ClaimsPrincipal Principal( params (string Type, string Value)[] claims )
	{
		// Giving the identity an authentication type makes it count as authenticated.
		return new ClaimsPrincipal( new ClaimsIdentity( claims.Select( x => new Claim( x.Type, x.Value ) ), "test" ) );
	}

	[Fact]
	public void SignedInUserIsReadFromClaims()
	{
		// The Authentication claim holds the wallet, sub the user id, method the login method in
		// lowercase, claims a comma list of ProfileClaims names, and Country the chain id.
		var user = Principal( ( ClaimTypes.Authentication, "0xwallet" ), ( "sub", "user-1" ), ( "method", "walletconnect" ),
			( "claims", "Email, EmailVerified" ), ( ClaimTypes.Country, "0x89" ) );

		Assert.Equal( "0xwallet", user.GetWallet() );
		Assert.Equal( "0x89", user.GetChainId() );
		Assert.Equal( "user-1", user.GetUserId() );
		// The lowercase value matches LoginMethod.WalletConnect, so the method comparison is
		// expected to ignore case.
		Assert.True( user.IsMethod( LoginMethod.WalletConnect ) );
		Assert.False( user.IsMethod( LoginMethod.Metamask ) );
		Assert.True( user.HasClaim( ProfileClaims.EmailVerified ) );
		Assert.False( user.HasClaim( ProfileClaims.Newsletter ) );
	}

	[Fact]
	public void MissingClaimsGiveDefaults()
	{
		var user = Principal();
		ClaimsPrincipal? nobody = null;

		// Without a Country claim the chain id defaults to 0x1, while a null principal gives an
		// empty string.
		Assert.Equal( "0x1", user.GetChainId() );
		// The null-forgiving operator only silences the nullable warning, so the extension method
		// still receives null.
		Assert.Equal( "", nobody!.GetChainId() );
		Assert.Equal( "", user.GetWallet() );
		Assert.False( user.HasClaim( ProfileClaims.Email ) );
		Assert.False( nobody.HasClaim( ProfileClaims.Email ) );
	}

	[Fact]
	public void LoggedInNeedsAUserName()
	{
		Assert.True( new AuthenticationState( Principal( ( ClaimTypes.Name, "bob" ) ) ).IsLoggedIn() );
		// A principal without a Name claim is not logged in.
		Assert.False( new AuthenticationState( Principal() ).IsLoggedIn() );
	}

	/// <summary>
	/// A whitespace token or a null user name leaves the session unauthenticated.
	/// </summary>
	[Theory]
	[InlineData( "bob", "token", true )]
	[InlineData( "bob", " ", false )]
	[InlineData( null, "token", false )]
	public void SessionNeedsUserNameAndToken( string? userName, string token, bool expected )
	{
		Assert.Equal( expected, new UserSession { UserName = userName!, Token = token }.IsAuthenticated );
	}

	[Fact]
	public void ResponseSucceedsWithoutError()
	{
		// Success is expected to be true with only a Value set, and false once Error is set.
		Assert.True( new StringResponse { Value = "ok" }.Success );
		Assert.False( new StringResponse { Error = "failed" }.Success );
	}
}
