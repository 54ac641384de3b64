using Microsoft.Extensions.Configuration;
using Welrodex.Model.Services;

namespace Welrodex.Model.Tests;

public class NetworkServiceTests
{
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
		Assert.Equal( 22, service.GetAllNetworks().Count );
	}
}
