/*
 * Lists sign-in methods, and profile claim bits that combine as flags.
 */
namespace Welrodex.Model.Services;

public enum LoginMethod
{
	Metamask,
	WalletConnect
}

[Flags]
public enum ProfileClaims
{
	None = 0,
	Email = 1,
	Newsletter = 2,
	EmailVerified = 4
}
