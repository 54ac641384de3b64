/*
 * Lists the supported chains and whether a network is test or main.
 */
namespace Welrodex.Model;

public enum Blockchain
{
	Near,
	Ethereum,
	Binance,
	Polygon,
	Aurora,
	Avalanche,
	Evmos,
	Redbelly,
	Base,
	Taraxa,
	Scroll,
	Bttc
}

public enum BlockchainKind
{
	Testnet,
	Mainnet
}
