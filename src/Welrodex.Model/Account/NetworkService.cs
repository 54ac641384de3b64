/*
 * Keeps a fixed registry of blockchain networks keyed by name, and answers lookups by name, by
 * chain id, and by chain and kind. The constructor reads two parts of configuration. The
 * "ERC20Tokens" section is kept as raw strings and only parsed when GetCurrencies runs. The
 * "GasPolicies" pairs are written straight into the matching Network objects. After construction
 * the dictionary is not changed, but every lookup hands out the same Network instances, so a
 * caller's changes to one are seen by all later calls. GetNativeCurrency builds on GetCurrencies,
 * which finds networks by joining a Blockchain name and a BlockchainKind name.
 */
using Microsoft.Extensions.Configuration;
using Welrodex.Model;
namespace Welrodex.Model.Services
{
    public class NetworkService
    {
        /// <summary>
        /// Keyed by each Network's Name with the default case-sensitive string comparer, and filled
        /// once in the constructor from the list below.
        /// </summary>
        private readonly IDictionary<string, Network> _networks;
        /// <summary>
        /// GetCurrencies looks up keys of the form "{chain}_{kind}", for example "Polygon_Testnet",
        /// each mapping to a ';'-separated token list. The field stays null if reading the section
        /// threw, and GetCurrencies turns that into an exception.
        /// </summary>
        private readonly Dictionary<string, string> _erc20Tokens;

        /// <summary>
        /// Runs in three steps: token configuration, then the fixed network list, then gas policies
        /// laid onto that list. A failure in either configuration read is swallowed and leaves that
        /// part unset.
        /// </summary>
        public NetworkService(IConfiguration configuration)
        {
            try
            {
                // GetChildren on a missing section yields no children, which gives an empty
                // dictionary rather than null. Only an exception here leaves the field null, and
                // the empty catch lets construction carry on.
                _erc20Tokens = configuration.GetSection("ERC20Tokens").GetChildren().ToDictionary(x => x.Key, x => x.Value);
            }
            catch 
            { }
            // GetCurrencies rebuilds the dictionary key as chain.ToString() + kind.ToString(). A
            // new entry must therefore be named with the exact Blockchain and BlockchainKind
            // member names, such as "BaseTestnet", or it can't be found by chain and kind.
            // Properties left out of an initializer keep whatever Network defaults to.
            var networks = new List<Network>
            {

                // Near
                new Network("NearTestnet", new NetworkDetails
                {
                    ChainName = "Near Testnet",
                    ChainId = "testnet",
                    RpcUrls = new string[] { "https://rpc.testnet.near.org" },
                    NativeCurrency = new Currency
                    {
                        Name = "Near",
                        Symbol = "NEAR",
                        Decimals = 24,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://explorer.testnet.near.org/" },
                })
                {
                    // Only the two Near entries set the account, transaction, wallet, helper and
                    // social fields. Their ChainIds are plain words rather than "0x" strings,
                    // which keeps them out of GetNetworks.
                    Tix = "",
                    AccountSubDir = "accounts/",
                    TransactionSubDir = "transactions/",
                    WalletUrl = "https://wallet.testnet.near.org/",
                    HelperUrl = "https://helper.testnet.near.org/",
                    SocialWeb = "https://test.near.social/#/exampleuser/widget/ProfileLine?accountId=",
                    SocialContract = "v1.social08.testnet",
                    Blockchain = Blockchain.Near,
                    Kind = BlockchainKind.Testnet
                },

                new Network("NearMainnet", new NetworkDetails
                {
                    ChainName = "Near Mainnet",
                    ChainId = "mainnet",
                    RpcUrls = new string[] { "https://rpc.mainnet.near.org" },
                    NativeCurrency = new Currency
                    {
                        Name = "Near",
                        Symbol = "NEAR",
                        Decimals = 24,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://explorer.mainnet.near.org/" },
                })
                {
                    // Both Near entries give the native currency 24 decimals, where every other
                    // entry uses 18.
                    Tix = "",
                    AccountSubDir = "accounts/",
                    TransactionSubDir = "transactions/",
                    WalletUrl = "https://wallet.mainnet.near.org/",
                    HelperUrl = "https://helper.mainnet.near.org/",
                    SocialWeb = "https://near.social/#/mob.near/widget/ProfilePage?accountId=",
                    SocialContract = "social.near",
                    Blockchain = Blockchain.Near,
                    Kind = BlockchainKind.Mainnet
                },
                /* End Near*/


                // Ethereum
                new Network("EthereumMainnet", new NetworkDetails
                {
                    ChainId = "0x1",
                    RpcUrls = new string[] { "https://mainnet.infura.io/v3/" },
                    ChainName = "Ethereum Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://etherscan.io/" },
                })
                {
                    // No Deployer or Version is set here, so they keep Network's defaults.
                    // IsAaEnabled and AlchemyIdentifier are set on only a few entries.
                    Tix = "",
                    Blockchain = Blockchain.Ethereum,
                    Kind = BlockchainKind.Mainnet,
                    IsAaEnabled = true,
                    AlchemyIdentifier = "eth-mainnet"
                },
                // Binance
                new Network("BinanceMainnet", new NetworkDetails
                {
                    ChainId = "0x38",
                    RpcUrls = new string[] { "https://bsc-dataseed.binance.org/" },
                    ChainName = "Binance Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "BNB",
                        Symbol = "BNB",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://bscscan.com/" },
                })
                {
                    // Several entries reuse the same Tix string, so Tix is not unique and this
                    // class never uses it as a lookup key.
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672",
                    Blockchain = Blockchain.Binance,
                    Kind = BlockchainKind.Mainnet
                },
                //Polygon

                new Network("PolygonMainnet", new NetworkDetails
                {
                    ChainId = "0x89",
                    RpcUrls = new string[] { "https://polygon-rpc.com/" },
                    ChainName = "Polygon Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "MATIC",
                        Symbol = "MATIC",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://polygonscan.com/" },
                })
                {
                    // Every entry that sets Version also sets Deployer. The Version 3 entries
                    // below also set UpgradeableDeployer.
                    Tix = "0x6994199717e1396ad91Bf12B41FbEFcD218e25A7",
                    Deployer = "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b",
                    Version = 2,
                    Blockchain = Blockchain.Polygon,
                    Kind = BlockchainKind.Mainnet,
                    IsAaEnabled = true,
                    AlchemyIdentifier = "polygon-mainnet"
                },
                //Aurora
                new Network("AuroraMainnet", new NetworkDetails
                {
                    ChainId = "0x4e454152",
                    RpcUrls = new string[] { "https://mainnet.aurora.dev" },
                    ChainName = "Aurora Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://explorer.mainnet.aurora.dev/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672",
                    Blockchain = Blockchain.Aurora,
                    Kind = BlockchainKind.Mainnet
                },
                //Avalanche
                new Network("AvalancheMainnet", new NetworkDetails
                {
                    ChainId = "0xA86A",
                    RpcUrls = new string[] { "https://api.avax.network/ext/bc/C/rpc" },
                    ChainName = "Avalanche Network",
                    NativeCurrency = new Currency
                    {
                        Name = "AVAX",
                        Symbol = "AVAX",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://snowtrace.io/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672",
                    Blockchain = Blockchain.Avalanche,
                    Kind = BlockchainKind.Mainnet
                },
                //Evmos
                new Network("EvmosMainnet", new NetworkDetails
                {
                    ChainId = "0x2329",
                    RpcUrls = new string[] { "https://eth.bd.evmos.org:8545" },
                    ChainName = "Evmos Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "EVMOS",
                        Symbol = "EVMOS",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://escan.live/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672",
                    Blockchain = Blockchain.Evmos,
                    Kind = BlockchainKind.Mainnet
                },
                //Testnets
                new Network("PolygonTestnet", new NetworkDetails
                {
                    ChainName = "Polygon Amoy Testnet",
                    ChainId = "0x13882",
                    RpcUrls = new string[] { "https://rpc-amoy.polygon.technology" },
                    NativeCurrency = new Currency
                    {
                        Name = "MATIC",
                        Symbol = "MATIC",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://www.oklink.com/amoy/" },
                })
                {
                    // This is the only entry that sets GasStationUrl.
                    Tix = "0x6994199717e1396ad91Bf12B41FbEFcD218e25A7",
                    Deployer = "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b",
                    Version = 2,
                    TopUpUrl = "https://faucet.polygon.technology/",
                    Blockchain = Blockchain.Polygon,
                    Kind = BlockchainKind.Testnet,
                    IsAaEnabled = true,
                    AlchemyIdentifier = "polygon-amoy",
                    GasStationUrl = "https://gasstation-testnet.polygon.technology/amoy"
                },
                new Network("RedbellyTestnet", new NetworkDetails
                {
                    ChainName = "Redbelly Network Testnet",
                    ChainId = "0x99",
                    RpcUrls = new string[] { "https://governors.testnet.redbelly.network" },
                    NativeCurrency = new Currency
                    {
                        Name = "RBNT",
                        Symbol = "RBNT",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://explorer.testnet.redbelly.network/" },
                })
                {
                    // Version 3 entries carry UpgradeableDeployer in addition to Deployer.
                    Tix = "0x42e3806cb4092D0cD7ABEBe8D8Ad76AB8324CCf6" ,
                    Deployer = "0x422679d522d6285b0cA29277C890cC5ae1B78F7c",
                    UpgradeableDeployer = "0x782c1D5092cca7A80b6a940b27ef5F795573f52f",
                    Version = 3,
                    Blockchain = Blockchain.Redbelly,
                    Kind = BlockchainKind.Testnet,
                    TopUpUrl = "https://redbelly.faucetme.pro/"
                },
                new Network("BaseTestnet", new NetworkDetails
                {
                    ChainName = "Base Sepolia Testnet",
                    ChainId = "0x14A34",
                    RpcUrls = new string[] { "https://sepolia.base.org" },
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://base-sepolia.blockscout.com/" },
                })
                {
                    // IsAaEnabled is set to false explicitly here, while entries that leave it out
                    // keep Network's default.
                    Tix = "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b",
                    Deployer = "0x79732560b86cE202464A84A837AE9a3bb30358B4",
                    UpgradeableDeployer = "0x4fa34bA747eEB61f9534Ccd78D8402cae47c59b3",
                    Version = 3,
                    Blockchain = Blockchain.Base,
                    Kind = BlockchainKind.Testnet,
                    IsAaEnabled = false,
                    TopUpUrl = "https://www.alchemy.com/faucets/base-sepolia/"
                },
                new Network("TaraxaTestnet", new NetworkDetails
                {
                    ChainName = "Taraxa Testnet",
                    ChainId = "0x34A",
                    RpcUrls = new string[] { "https://rpc.testnet.taraxa.io" },
                    NativeCurrency = new Currency
                    {
                        Name = "TARA",
                        Symbol = "TARA",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://explorer.testnet.taraxa.io/" },
                })
                {
                    Tix = "0x16d214EDD17861009dE32B84F3e10c122172f55f",
                    Deployer = "0xb0a78C95b08319c470e0e2D856b3efb29f17e830",
                    Version = 2,
                    Blockchain = Blockchain.Taraxa,
                    Kind = BlockchainKind.Testnet,
                    TopUpUrl = "https://testnet.explorer.taraxa.io/faucet/"
                },
                new Network("TaraxaMainnet", new NetworkDetails
                {
                    ChainName = "Taraxa Mainnet",
                    ChainId = "0x349",
                    RpcUrls = new string[] { "https://rpc.mainnet.taraxa.io" },
                    NativeCurrency = new Currency
                    {
                        Name = "TARA",
                        Symbol = "TARA",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://explorer.mainnet.taraxa.io/" },
                })
                {
                    // Shares Tix, Deployer and Version with TaraxaTestnet. The chain id, endpoints
                    // and Kind differ.
                    Tix = "0x16d214EDD17861009dE32B84F3e10c122172f55f",
                    Deployer = "0xb0a78C95b08319c470e0e2D856b3efb29f17e830",
                    Version = 2,
                    Blockchain = Blockchain.Taraxa,
                    Kind = BlockchainKind.Mainnet,
                    TopUpUrl = "https://testnet.explorer.taraxa.io/faucet/"
                },
                new Network("AuroraTestnet", new NetworkDetails
                {
                    ChainId = "0x4E454153",
                    RpcUrls = new string[] { "https://testnet.aurora.dev" },
                    ChainName = "Aurora Testnet",
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://aurorascan.dev/" },
                })
                {
                    // Property order in an initializer has no effect, so listing Kind before
                    // Blockchain works the same as in the other entries.
                    Tix = "0x7EeC85Ce685e2d0A6856b23aA31b23EB06b38B24",
                    Kind = BlockchainKind.Testnet,
                    Blockchain = Blockchain.Aurora
                },
                new Network("EthereumTestnet", new NetworkDetails
                {
                    ChainId = "0xaa36a7",
                    RpcUrls = new string[] { "https://rpc2.sepolia.org" },
                    ChainName = "Ethereum Sepolia Testnet",
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://sepolia.etherscan.io/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672",
                    TopUpUrl = "https://sepoliafaucet.com/",
                    Blockchain = Blockchain.Ethereum,
                    Kind = BlockchainKind.Testnet,
                    IsAaEnabled = true,
                    AlchemyIdentifier = "eth-sepolia",

                },
                new Network("AvalancheTestnet", new NetworkDetails
                {
                    ChainId = "0xA869",
                    RpcUrls = new string[] { "https://api.avax-test.network/ext/bc/C/rpc" },
                    ChainName = "Avalanche Fuji Testnet",
                    NativeCurrency = new Currency
                    {
                        Name = "AVAX",
                        Symbol = "AVAX",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://testnet.explorer.avax.network/" },
                })
                {
                    Tix = "0xBE1B2722cBC114299C2C15F2dc57D362a7681575", // Fuji Avalanche Testnet
                    TopUpUrl = "https://core.app/tools/testnet-faucet",
                    Blockchain = Blockchain.Avalanche,
                    Kind = BlockchainKind.Testnet
                },

                new Network("ScrollTestnet", new NetworkDetails
                {
                    ChainId = "0x8274f",
                    RpcUrls = new string[] { "https://sepolia-rpc.scroll.io" },
                    ChainName = "Scroll Sepolia Testnet",
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://sepolia-blockscout.scroll.io/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672", // Scroll Testnet
                    Deployer = "0x029b5d8Ce25aF3d8F5df5706FBe0D27ae50fbadE",
                    Version = 2,
                    TopUpUrl = "https://docs.scroll.io/en/user-guide/faucet/",
                    Blockchain = Blockchain.Scroll,
                    Kind = BlockchainKind.Testnet
                },
                // BTTC
                new Network("BttcTestnet", new NetworkDetails
                {
                    ChainId = "0x405",
                    RpcUrls = new string[] { "https://pre-rpc.bt.io" },
                    ChainName = "BitTorrent Chain Donau",
                    NativeCurrency = new Currency
                    {
                        Name = "BTT",
                        Symbol = "BTT",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://testnet.bttcscan.com/" },
                })
                {
                    Tix = "0x6994199717e1396ad91Bf12B41FbEFcD218e25A7",
                    Deployer = "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b",
                    Version = 2,
                    TopUpUrl = "https://testfaucet.bt.io/",
                    Blockchain = Blockchain.Bttc,
                    Kind = BlockchainKind.Testnet
                },
                new Network("BttcMainnet", new NetworkDetails
                {
                    ChainId = "0xC7",
                    RpcUrls = new string[] { "https://rpc.bt.io" },
                    ChainName = "BitTorrent Chain Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "BTT",
                        Symbol = "BTT",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://bttcscan.com/" },
                })
                {
                    Tix = "0x6994199717e1396ad91Bf12B41FbEFcD218e25A7",
                    Deployer = "0x9B3AD2533a7Db882C72E4C403e45c64F4A7E3F5b",
                    Version = 2,
                    Blockchain = Blockchain.Bttc,
                    Kind = BlockchainKind.Mainnet
                },
                new Network("ScrollMainnet", new NetworkDetails
                {
                    ChainId = "0x82750",
                    RpcUrls = new string[] { "https://rpc.scroll.io" },
                    ChainName = "Scroll Mainnet",
                    NativeCurrency = new Currency
                    {
                        Name = "ETH",
                        Symbol = "ETH",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://scrollscan.com/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672",
                    Deployer = "0xBE1B2722cBC114299C2C15F2dc57D362a7681575",
                    Version = 2,
                    Blockchain = Blockchain.Scroll,
                    Kind = BlockchainKind.Mainnet
                },
                new Network("EvmosTestnet", new NetworkDetails
                {
                    ChainId = "0x2328",
                    RpcUrls = new string[] { "https://evmos-testnet.lava.build" },
                    ChainName = "Evmos Testnet",
                    NativeCurrency = new Currency
                    {
                        Name = "tEVMOS",
                        Symbol = "tEVMOS",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://evm.evmos.dev/" },
                })
                {
                    // The native currency here is named "tEVMOS", so GetNativeCurrency(Evmos,
                    // Testnet) returns it rather than the mainnet currency.
                    Tix = "0x865e1aeaD8e6e0fE4cF72bd670DCD768368a8d8e",
                    Blockchain = Blockchain.Evmos,
                    Kind = BlockchainKind.Testnet
                },
                new Network("BinanceTestnet", new NetworkDetails
                {
                    ChainId = "0x61",
                    RpcUrls = new string[] { "https://data-seed-prebsc-1-s1.binance.org:8545/" },
                    ChainName = "Binance Testnet",
                    NativeCurrency = new Currency
                    {
                        Name = "TBNB",
                        Symbol = "TBNB",
                        Decimals = 18,
                        IsNative = true
                    },
                    BlockExplorerUrls = new[] { "https://testnet.bscscan.com/" },
                })
                {
                    Tix = "0xABD5F9cFB2C796Bbd1647023ee2BEA74B23bf672", // BinanceTestnet
                    TopUpUrl = "https://www.bnbchain.org/en/testnet-faucet",
                    Blockchain = Blockchain.Binance,
                    Kind = BlockchainKind.Testnet
                }
            };

            // ToDictionary throws on a repeated Name, so a duplicate entry makes the whole
            // constructor throw, unlike the two configuration reads, which are wrapped in try
            // blocks.
            _networks = networks.ToDictionary(x => x.Name, x => x);
            // This has to run after _networks is built, because each policy is written into a
            // Network that is already registered.
            try
            {
                foreach (var policy in configuration.GetKeyValuePairs("GasPolicies"))
                {
                    // Each key must be an exact, case-sensitive network name such as
                    // "PolygonMainnet". An unknown key makes the indexer throw; the catch swallows
                    // it, and no pair after it is applied.
                    _networks[policy.Key].GasPolicy = policy.Value;
                }
            }
            catch 
            {
              
            }
        }

        public Network? GetNetwork(string? name)
        {
            // Returns null for a null, blank or unknown name instead of throwing. Matching is
            // case-sensitive: "polygonmainnet" gives null, while "PolygonMainnet" finds the entry.
            return string.IsNullOrWhiteSpace(name) || !_networks.ContainsKey(name) ? null : _networks[name];
        }

        public IList<Network> GetAllNetworks()
        {
            // A new list is built on each call, so callers may change the list without touching
            // the registry, but the Network objects in it are the shared instances.
            return _networks.Values.ToList();
        }

        public IList<string> GetGasPolicies()
        {
            // Each network with a non-blank GasPolicy contributes one string. Repeats across
            // networks are kept, and with no GasPolicies configured the list is empty.
            return _networks.Values.Where(x => !string.IsNullOrWhiteSpace(x.GasPolicy)).Select(x => x.GasPolicy).ToList();
        }

        public Network? GetNetworkById(string? chainId)
        {
            // Scans every network and compares ChainId as an exact, case-sensitive string: "0x89"
            // finds PolygonMainnet, but "0X89" or "0x0089" does not. Returns the first match, or
            // null when none match; a null argument also gives null, because every ChainId here is
            // set.
            return _networks.Values.FirstOrDefault(x => x.Details.ChainId == chainId);
        }

        public Currency GetNativeCurrency(Blockchain chain, BlockchainKind kind)
        {
            // Relies on the list holding exactly one currency with IsNative set. Single throws
            // when the list is empty, as it is for a chain and kind with no entry, or when more
            // than one item is native. It also passes on the exception GetCurrencies throws when
            // tokens are not configured.
            return GetCurrencies(chain, kind).Single(x => x.IsNative);
        }

        /// <summary>
        /// Returns the network's native currency first, then any configured tokens in the order
        /// they appear in configuration.
        /// </summary>
        public IList<Currency> GetCurrencies(Blockchain chain, BlockchainKind kind)
        {
            // Enum names are joined with no separator: Blockchain.Scroll with
            // BlockchainKind.Mainnet gives "ScrollMainnet".
            var networkKey = chain.ToString() + kind.ToString();
            // An unknown chain and kind pair returns an empty list before the token check, so this
            // path never throws, even when tokens are not configured.
            if (!_networks.ContainsKey(networkKey)) return new List<Currency>();

            var currencies = new List<Currency> { _networks[networkKey].Details.NativeCurrency };
            // Token keys put an underscore between the names, such as "Scroll_Mainnet", unlike the
            // network key above.
            var key = $"{chain}_{kind}";
            // This is null only when reading "ERC20Tokens" threw in the constructor. A missing
            // section gives an empty dictionary, and the method then returns just the native
            // currency.
            if (_erc20Tokens == null)
            {
                throw new Exception("Currencies not configured");
            }

            // A network with no token entry returns only its native currency.
            if (_erc20Tokens.TryGetValue(key, out var tokens))
            {
                currencies.AddRange(
                    tokens.Split(";")
                    .Select(token =>
                    {
                        // Each ';'-separated item needs at least two ':'-separated parts. With one
                        // part, including the empty item a trailing ';' produces, tokenParts[1]
                        // throws IndexOutOfRangeException.
                        var tokenParts = token.Split(":");
                        // The first part fills both of the first two constructor arguments and the
                        // second part fills the third. For example, "TKN:addr" gives ("TKN",
                        // "TKN", "addr", 18) and "TKN:addr:6" ends with 6. A non-numeric third
                        // part throws FormatException. With four or more parts, Length is not 3,
                        // so the third part is ignored and 18 is used.
                        return new Currency(tokenParts[0], tokenParts[0], tokenParts[1], tokenParts.Length == 3 ? int.Parse(tokenParts[2]) : 18);
                    }));
            }

            return currencies;
        }

        /// <summary>
        /// Returns ChainName with ChainId for networks with "0x" ids, listing mainnets before
        /// testnets.
        /// </summary>
        public IList<(string Name, string Id)> GetNetworks()
        {
            // ChainIds starting with "0" are the hex ones, which leaves out both Near entries.
            // OrderBy on a bool puts false first, so names without "Testnet" come first and each
            // group is sorted by ChainName. For example, "Avalanche Network" precedes "Binance
            // Mainnet", while "Avalanche Fuji Testnet" comes after every mainnet. The tuple's Name
            // is ChainName, not the dictionary key.
            return _networks.Values.Where(x => x.Details.ChainId.StartsWith("0"))
                .OrderBy(x => x.Name.Contains("Testnet")).ThenBy(x => x.Details.ChainName)
                .Select(x => (x.Details.ChainName, x.Details.ChainId)).ToList();
        }
    }
}
