/*
 * Keeps one address per network kind, testnet or mainnet, along with a deployment flag and time,
 * and reports which kinds hold an address.
 */
using System.Text;
using System.Text.Json.Serialization;
using Welrodex.Model.Helpers;

namespace Welrodex.Model;

public class AccountMetadata:MetadataBase
{
	public string NearTestnet { get; set; }
	public string NearMainnet { get; set; }
	

	public Blockchain SelectedChain { get; set; }
	
	public virtual BlockchainKind SelectedBlockchainKind { get; set; } = BlockchainKind.Testnet;

	public string GetAddress( BlockchainKind kind )
	{
		// Any kind other than Testnet reads the mainnet slot, and a missing address comes back as
		// an empty string.
		switch ( kind )
		{
			case BlockchainKind.Testnet:
				return NearTestnet ?? "";
			default:
				return NearMainnet ?? "";
		}
	}

	public void SetAddress( BlockchainKind kind, string address )
	{
		switch ( kind )
		{
			case BlockchainKind.Testnet:
				NearTestnet = address;
				break;
			default:
				NearMainnet = address;
				break;
		}
	}

	public bool IsDeployed { get; set; }

	public DateTimeOffset? DeployedAt
	{
		// An unset value and DateTimeOffset.MinValue both read as null.
		get => _deployedAt == DateTimeOffset.MinValue ? null : _deployedAt;
		set => _deployedAt = value;
	}

	private DateTimeOffset? _deployedAt;

	public string GetNetworkName( BlockchainKind kind )
	{
		return SelectedChain.ToString() + kind.ToString();
	}

	public virtual IEnumerable<BlockchainKind> GetDeployedKinds()
	{
		// A kind counts as deployed only when its address is non-blank, whatever IsDeployed says;
		// testnet is yielded before mainnet.
		if ( !string.IsNullOrWhiteSpace( NearTestnet ) )
		{
			yield return BlockchainKind.Testnet;
		}
		if ( !string.IsNullOrWhiteSpace( NearMainnet ) )
		{
			yield return BlockchainKind.Mainnet;
		}
	}

	/// <summary>
	/// Gets a human-readable summary of deployed kinds
	/// </summary>
	public string GetDeploymentKindSummary()
	{
		if ( !IsDeployed )
		{
			return "Not deployed";
		}

		var sb = new StringBuilder();
		foreach ( var kind in GetDeployedKinds() )
		{
			if ( sb.Length > 0 ) sb.Append(" | ");
			sb.Append(kind.GetEnumDescription());
		}
		
		// If IsDeployed is true but both addresses are blank, the result still says not deployed.
		return sb.Length > 0 ? sb.ToString() : "Not deployed";
	}
}
