/*
 * Parses a setting like "a:1;b:2" into a dictionary; duplicate keys throw, and a segment without a
 * colon maps to itself.
 */
using Microsoft.Extensions.Configuration;

namespace Welrodex.Model.Services;

public static class ConfigurationExtensions
{
	public static IDictionary<string, string> GetKeyValuePairs( this IConfiguration configuration, string key )
	{
		return configuration[key].Split( ";" )
			.Select( x => x.Split( ":" ) )
			.ToDictionary( x => x.First(), x => x.Last() );
	}
}
