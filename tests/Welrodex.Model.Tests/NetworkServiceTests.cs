/*
 * Exercises NetworkService built from in-memory configuration. The tests cover lookups by name and
 * by chain id, the ordered wallet network list, currencies read from the ERC20Tokens section and
 * policies read from the GasPolicies entry. Create is shared with NetworkTests.
 */
using Microsoft.Extensions.Configuration;
using Welrodex.Model.Services;

namespace Welrodex.Model.Tests;

public class NetworkServiceTests
{
	/// <summary>
	/// Builds a service from key-value pairs; with no arguments the configuration is empty, so
	/// results show only the networks the service has without configuration.
	/// </summary>
	internal static NetworkService Create( params (string Key, string Value)[] entries )
	{
		var configuration = new ConfigurationBuilder()
			.AddInMemoryCollection( entries.ToDictionary( x => x.Key, x => (string?)x.Value ) )
			.Build();
		return new NetworkService( configuration );
	}

	[Theory]
	[InlineData( "Unknown" )]
	[InlineData( " " )]
	[InlineData( null )]
	public void FindsNetworksByNameAndChainId( string? missing )
	{
		var service = Create();

		Assert.Equal( "Polygon Mainnet", service.GetNetwork( "PolygonMainnet" )!.Details.ChainName );
		Assert.Equal( "ScrollTestnet", service.GetNetworkById( "0x8274f" )!.Name );
		Assert.Null( service.GetNetwork( missing ) );
		// 22 networks are expected, each named by its Blockchain and Kind joined together, for
		// example PolygonMainnet.
		Assert.Equal( 22, service.GetAllNetworks().Count );
		Assert.All( service.GetAllNetworks(), x => Assert.Equal( x.Name, $"{x.Blockchain}{x.Kind}" ) );
	}

	[Fact]
	public void WalletNetworksLeaveOutNearAndListMainnetsFirstByChainName()
	{
		var networks = Create().GetNetworks();

		// The two NEAR networks, whose chain ids such as testnet lack the 0x prefix, are left out,
		// which gives 20 of the 22.
		Assert.Equal( 20, networks.Count );
		Assert.All( networks, x => Assert.StartsWith( "0x", x.Id ) );
		// Indices 0 to 8 hold mainnets sorted by chain name from Aurora to Taraxa, and the
		// testnets follow from index 9 in the same order.
		Assert.Equal( "Aurora Mainnet", networks[0].Name );
		Assert.Equal( "Taraxa Mainnet", networks[8].Name );
		Assert.Equal( "Aurora Testnet", networks[9].Name );
		Assert.Equal( "Taraxa Testnet", networks[^1].Name );
	}

	[Fact]
	public void CurrenciesAreTheNativeOneThenTheConfiguredTokens()
	{
		// Tokens are separated by semicolons; DAI gives no decimals and is expected to get 18.
		var service = Create( ( "ERC20Tokens:Polygon_Mainnet", "USDC:0xabc:6;DAI:0xdef" ) );

		var currencies = service.GetCurrencies( Blockchain.Polygon, BlockchainKind.Mainnet );

		Assert.Equal( new[] { "MATIC", "USDC", "DAI" }, currencies.Select( x => x.Symbol ) );
		// The native currency comes first, ahead of the configured tokens.
		Assert.True( currencies[0].IsNative );
		Assert.Equal( new[] { 18, 6, 18 }, currencies.Select( x => x.Decimals ) );
		// The identifier is the symbol and address joined with no separator.
		Assert.Equal( "USDC0xabc", currencies[1].GetIdentifier() );
		Assert.Equal( "ETH", service.GetNativeCurrency( Blockchain.Ethereum, BlockchainKind.Mainnet ).Symbol );
		// Redbelly mainnet is expected to yield no currencies at all, not even a native one.
		Assert.Empty( service.GetCurrencies( Blockchain.Redbelly, BlockchainKind.Mainnet ) );
	}

	[Fact]
	public void CurrenciesWithoutConfigurationThrow()
	{
		// The constructor accepts a null configuration; the failure shows up only when currencies
		// are read.
		var service = new NetworkService( null! );

		var error = Assert.Throws<Exception>( () => service.GetCurrencies( Blockchain.Polygon, BlockchainKind.Mainnet ) );
		Assert.Equal( "Currencies not configured", error.Message );
	}

	[Fact]
	public void GasPoliciesAreSetOnTheNamedNetworks()
	{
		var service = Create( ( "GasPolicies", "PolygonMainnet:policy-a;BaseTestnet:policy-b" ) );

		Assert.Equal( "policy-a", service.GetNetwork( "PolygonMainnet" )!.GasPolicy );
		// Policies come back in the configured order, and with no GasPolicies entry the list is
		// empty.
		Assert.Equal( new[] { "policy-a", "policy-b" }, service.GetGasPolicies() );
		Assert.Empty( Create().GetGasPolicies() );
	}
}
