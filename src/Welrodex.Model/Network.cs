/*
 * Holds one blockchain network's name, chain details and service settings, mapped to JSON, and
 * builds explorer, profile and top-up links from them. Properties marked JsonIgnoreIfDefault are
 * left out of JSON when unset. Those marked JsonIgnore, such as Blockchain, Kind and the explorer
 * subdirectories, are never read from or written to JSON.
 */
using System.Text.Json.Serialization;
using Dahomey.Json.Attributes;

namespace Welrodex.Model;

//https://ethereum.org/en/developers/docs/networks/#ethereum-mainnet
public class Network
{
	public Network( string name, NetworkDetails details )
	{
		Name = name;
		Details = details;
	}

	[JsonPropertyName("name")] public string Name { get; set; }
	[JsonPropertyName("details")] public NetworkDetails Details { get; set; }

	[JsonPropertyName("walletUrl"), JsonIgnoreIfDefault]
	public string WalletUrl { get; set; }
	[JsonPropertyName("helperUrl"), JsonIgnoreIfDefault]
	public string HelperUrl { get; set; }
	[JsonPropertyName("socialContract"), JsonIgnoreIfDefault]
	public string SocialContract { get; set; }
	[JsonPropertyName("socialWeb"), JsonIgnoreIfDefault]
	public string SocialWeb { get; set; }

	public string GetProfileUrl( string wallet )
	{
		// This is plain concatenation, so SocialWeb must already end where the wallet id belongs;
		// a null SocialWeb yields just the wallet.
		return SocialWeb + wallet;
	}

	[JsonIgnore] public string AccountSubDir { get; set; }

	[JsonIgnore] public string TransactionSubDir { get; set; }

	public string Tix { get; set; }

	public string Deployer { get; set; }

	public string UpgradeableDeployer { get; set; }

	public int Version { get; set; }

	public string Method { get; set; }

	public string TopUpUrl { get; set; }

	public string GasStationUrl { get; set; }

	[JsonIgnore] public Blockchain Blockchain { get; set; }

	[JsonIgnore] public BlockchainKind Kind { get; set; }

	[JsonPropertyName("gasPolicy"), JsonIgnoreIfDefault]
	public string GasPolicy { get; set; }

	[JsonIgnore] public bool IsAaEnabled { get; set; } = false;

	[JsonPropertyName("alchemyIdentifier"), JsonIgnoreIfDefault]
	public string AlchemyIdentifier { get; set; }

	public string CreateExplorerUrl( string address )
	{
		// Uses only the first explorer URL, and First throws when the array is empty; without
		// AccountSubDir the path segment is "address/".
		return Details.BlockExplorerUrls.First() + ( AccountSubDir ?? "address/" ) + address;
	}

	public string CreateTransactionUrl( string hash )
	{
		// Follows the same pattern as CreateExplorerUrl, falling back to "tx/".
		return Details.BlockExplorerUrls.First() + ( TransactionSubDir ?? "tx/" ) + hash;
	}

	public string GetTopUpLink()
	{
		// Without a top-up URL this returns null; otherwise it returns an anchor with a leading
		// space that opens in a new tab.
		if ( string.IsNullOrWhiteSpace( TopUpUrl ) )
		{
			return null;
		}

		return $" <a href=\"{TopUpUrl}\" class=\"topUp\" target=\"_blank\">Top up</a>";
	}
}

#region Helper Classes

public class NetworkDetails
{
	[JsonPropertyName("chainId")]
	public string ChainId { get; set; }
	[JsonPropertyName("rpcUrls")]
	public string[] RpcUrls { get; set; }
	[JsonPropertyName("chainName")] public string ChainName { get; set; }
	[JsonPropertyName("blockExplorerUrls")]
	public string[] BlockExplorerUrls { get; set; }
	[JsonPropertyName("nativeCurrency")]
	public Currency NativeCurrency { get; set; }
}

#endregion
