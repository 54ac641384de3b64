/*
 * Gives each metadata object a new GUID string Id and an update event.
 */
namespace Welrodex.Model;

public class MetadataBase
{
	public event Action OnUpdate;
	public string Id { get; set; } = Guid.NewGuid().ToString();

	public void StateHasChanged()
	{
		OnUpdate?.Invoke();
	}
}
