/*
 * Builds an in-memory configuration holding one Polygon mainnet token entry and a gas policy list,
 * then passes it to NetworkService. It then prints the wallet networks, the Polygon mainnet
 * currencies, the configured gas policies and an explorer link for a shortened address.
 */
using Microsoft.Extensions.Configuration;
using Welrodex.Model;
using Welrodex.Model.Services;

var configuration = new ConfigurationBuilder()
	.AddInMemoryCollection( new Dictionary<string, string?>
	{
		["ERC20Tokens:Polygon_Mainnet"] = "USDC:0x3c499c542cEF5E3811e1192ce70d8cC03d5c3359:6",
		["GasPolicies"] = "PolygonMainnet:policy-polygon;EthereumTestnet:policy-sepolia"
	} )
	.Build();

var networks = new NetworkService( configuration );

Console.WriteLine( "Wallet networks:" );
foreach ( var ( name, id ) in networks.GetNetworks() )
{
	Console.WriteLine( $"  {id,-12} {name}" );
}

Console.WriteLine( "Polygon Mainnet currencies:" );
foreach ( var currency in networks.GetCurrencies( Blockchain.Polygon, BlockchainKind.Mainnet ) )
{
	// Native currencies print the word native instead of a contract address.
	Console.WriteLine( $"  {currency.Symbol} ({currency.Decimals} decimals){( currency.IsNative ? " native" : " " + currency.Address )}" );
}

Console.WriteLine( "Gas policies: " + string.Join( ", ", networks.GetGasPolicies() ) );

var address = "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b";
Console.WriteLine( $"Explorer link for {WalletHelpers.FormatAddress( address )}: {networks.GetNetwork( "PolygonMainnet" )!.CreateExplorerUrl( address )}" );
