/*
 * Checks MemberHelper's casing and URL helpers, and WalletHelpers' address shortening, against
 * fixed inputs.
 */
using Welrodex.Model.Helpers;
using Welrodex.Model.Services;

namespace Welrodex.Model.Tests;

public class HelpersTests
{
	[Theory]
	[InlineData( "hello big world!", true, "", "helloBigWorld" )]
	[InlineData( "hello\tBIG world", false, "_", "Hello_Big_World" )]
	[InlineData( "  ", true, "", "  " )]
	public void ToMemberCase( string text, bool startLower, string delimiter, string expected )
	{
		Assert.Equal( expected, MemberHelper.ToMemberCase( text, startLower, delimiter ) );
	}

	[Fact]
	public void SnakeCaseAndUrl()
	{
		// The double space collapses to a single underscore, and the question mark is dropped.
		Assert.Equal( "hello_big_world", MemberHelper.ToSnakeCase( "Hello  Big World?" ) );
		Assert.Null( MemberHelper.ToSnakeCase( null ) );
		Assert.Equal( "my_wallet_project", MemberHelper.GetUrl( "My Wallet Project" ) );
		// GetUrl turns whitespace into an empty string, unlike ToMemberCase, which returns such
		// text unchanged.
		Assert.Equal( "", MemberHelper.GetUrl( " " ) );
	}

	[Theory]
	[InlineData( "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b", "0x9B3A...E3F5b" )]
	[InlineData( "bob.testnet", "bob.testnet" )]
	[InlineData( null, "" )]
	public void FormatAddress( string? address, string expected )
	{
		Assert.Equal( expected, WalletHelpers.FormatAddress( address ) );
	}
}
