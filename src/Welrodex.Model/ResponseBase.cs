/*
 * Base for service responses, where any non-blank Error means failure; StringResponse adds a
 * string Value.
 */
using System.Text.Json.Serialization;

namespace Welrodex.Model;

public abstract class ResponseBase
{
	public string Error { get; set; }

	[JsonIgnore] public bool Success => string.IsNullOrWhiteSpace( Error );
}

public class StringResponse : ResponseBase
{
	public string Value { get; set; }
}
