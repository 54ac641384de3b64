/*
 * Checks that AccountMetadata stores an address for each network kind, builds a deployment summary
 * from them, maps DeployedAt and raises its update event.
 */
namespace Welrodex.Model.Tests;

public class AccountMetadataTests
{
	[Fact]
	public void AddressesPerKindMakeTheDeploymentSummary()
	{
		var metadata = new AccountMetadata { SelectedChain = Blockchain.Polygon };
		metadata.SetAddress( BlockchainKind.Testnet, "bob.testnet" );

		Assert.Equal( "bob.testnet", metadata.GetAddress( BlockchainKind.Testnet ) );
		Assert.Equal( "", metadata.GetAddress( BlockchainKind.Mainnet ) );
		Assert.Equal( "PolygonMainnet", metadata.GetNetworkName( BlockchainKind.Mainnet ) );
		// The summary stays "Not deployed" while IsDeployed is false, even though a testnet
		// address is set.
		Assert.Equal( "Not deployed", metadata.GetDeploymentKindSummary() );

		metadata.IsDeployed = true;
		Assert.Equal( "Testnet", metadata.GetDeploymentKindSummary() );
		metadata.SetAddress( BlockchainKind.Mainnet, "bob.near" );
		Assert.Equal( "Testnet | Mainnet", metadata.GetDeploymentKindSummary() );
		metadata.SetAddress( BlockchainKind.Testnet, "" );
		// A whitespace-only address is expected to count as absent, so both kinds drop out of the
		// summary.
		metadata.SetAddress( BlockchainKind.Mainnet, " " );
		Assert.Equal( "Not deployed", metadata.GetDeploymentKindSummary() );
	}

	[Fact]
	public void DeployedAtIsNullForMinValueAndUpdatesAreRaised()
	{
		// DateTimeOffset.MinValue is expected to read back as null.
		var metadata = new AccountMetadata { DeployedAt = DateTimeOffset.MinValue };
		var updates = 0;
		metadata.OnUpdate += () => updates++;

		Assert.Null( metadata.DeployedAt );
		metadata.DeployedAt = DateTimeOffset.UnixEpoch;
		Assert.Equal( DateTimeOffset.UnixEpoch, metadata.DeployedAt );
		metadata.StateHasChanged();
		// Exactly one OnUpdate is expected across the DeployedAt assignment and the
		// StateHasChanged call.
		Assert.Equal( 1, updates );
	}
}
