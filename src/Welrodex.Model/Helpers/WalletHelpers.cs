/*
 * Shortens values longer than 11 characters to their first six and last five characters around
 * "...", and returns blank input as empty.
 */
namespace Welrodex.Model.Services;
public static class WalletHelpers
{
    public static string FormatAddress(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        if (value.Length > 11)
        {
            return value[..6] + "..." + value[^5..];
        }

        return value;
    }
}
