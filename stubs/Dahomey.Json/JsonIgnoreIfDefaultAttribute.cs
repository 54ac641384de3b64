// Stand-in for the Dahomey.Json package, which is not served here: only the attribute that Network.cs uses.
namespace Dahomey.Json.Attributes;

[AttributeUsage( AttributeTargets.Property | AttributeTargets.Field )]
public class JsonIgnoreIfDefaultAttribute : Attribute
{
}
