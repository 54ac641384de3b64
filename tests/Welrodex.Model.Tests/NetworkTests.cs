/*
 * Checks the explorer, transaction, profile and top-up links that networks from a
 * configuration-free service produce, and how a network serializes to JSON.
 */
using System.Text.Json;

namespace Welrodex.Model.Tests;

public class NetworkTests
{
	[Theory]
	[InlineData( "NearTestnet", "https://explorer.testnet.near.org/accounts/x" )]
	[InlineData( "PolygonMainnet", "https://polygonscan.com/address/x" )]
	[InlineData( "ScrollMainnet", "https://scrollscan.com/address/x" )]
	public void ExplorerUrlUsesTheAccountPath( string name, string expected )
	{
		Assert.Equal( expected, NetworkServiceTests.Create().GetNetwork( name )!.CreateExplorerUrl( "x" ) );
	}

	[Fact]
	public void NetworkLinks()
	{
		var service = NetworkServiceTests.Create();
		var polygon = service.GetNetwork( "PolygonMainnet" )!;

		Assert.Equal( "https://polygonscan.com/tx/0x1", polygon.CreateTransactionUrl( "0x1" ) );
		Assert.Equal( "https://explorer.mainnet.near.org/transactions/0x1", service.GetNetwork( "NearMainnet" )!.CreateTransactionUrl( "0x1" ) );
		Assert.Equal( "https://near.social/#/mob.near/widget/ProfilePage?accountId=bob.near",
			service.GetNetwork( "NearMainnet" )!.GetProfileUrl( "bob.near" ) );
		// Polygon mainnet has no top-up link, while the testnet's link is HTML containing an
		// anchor to a faucet.
		Assert.Null( polygon.GetTopUpLink() );
		Assert.Contains( "href=\"https://faucet.polygon.technology/\"", service.GetNetwork( "PolygonTestnet" )!.GetTopUpLink() );
	}

	[Fact]
	public void JsonUsesPropertyNamesAndLeavesOutIgnoredMembers()
	{
		// The serialized network is expected to use camelCase property names, including those of
		// nested details and currency.
		var json = JsonSerializer.Serialize( NetworkServiceTests.Create().GetNetwork( "NearTestnet" ) );
		var root = JsonDocument.Parse( json ).RootElement;
		var details = root.GetProperty( "details" );

		Assert.Equal( "NearTestnet", root.GetProperty( "name" ).GetString() );
		Assert.Equal( "testnet", details.GetProperty( "chainId" ).GetString() );
		Assert.Equal( "https://rpc.testnet.near.org", details.GetProperty( "rpcUrls" )[0].GetString() );
		Assert.True( details.GetProperty( "nativeCurrency" ).GetProperty( "isNative" ).GetBoolean() );
		// TryGetProperty matches names case-sensitively, so this checks that these members are
		// absent under their PascalCase names.
		foreach ( var ignored in new[] { "Blockchain", "Kind", "AccountSubDir", "IsAaEnabled" } )
		{
			Assert.False( root.TryGetProperty( ignored, out _ ), ignored );
		}
	}
}
