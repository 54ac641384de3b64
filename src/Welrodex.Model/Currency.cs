/*
 * Describes a token by name, symbol, address and decimals under camel-case JSON names, and derives
 * an identifier from symbol and address.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welrodex.Model;

public class Currency
{
	public Currency() { }

	public Currency( string name, string symbol, string address,
		int decimals = 18 )
	{
		Name = name;
		Symbol = symbol;
		Address = address;
		Decimals = decimals;
	}

	[JsonPropertyName("name")] public string Name { get; set; }
	[JsonPropertyName("symbol")] public string Symbol { get; set; }
	[JsonPropertyName("address")] public string Address { get; set; }
	[JsonPropertyName("decimals")] public int Decimals { get; set; }

	[JsonPropertyName("isNative")] public bool IsNative { get; set; } = false;

	public string GetIdentifier()
	{
		// Null parts concatenate as empty, so symbol "ETH" with a null address gives "ETH".
		return (Symbol + Address).Trim();
	}
}
