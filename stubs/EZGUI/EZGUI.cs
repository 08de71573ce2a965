// Stand-in for the EZ GUI library: a text label, and a scroll list that remembers the item scrolled to.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text = "";
}

public interface IUIListObject
{
	GameObject gameObject { get; }
}

public class UIListItem : MonoBehaviour, IUIListObject { }

public class UIScrollList : MonoBehaviour
{
	private readonly List<IUIListObject> items = new List<IUIListObject>();
	public int ScrolledTo;

	public int Count { get { return items.Count; } }
	public IUIListObject GetItem(int index) { return items[index]; }
	public void AddItem(IUIListObject item) { items.Add(item); }
	public void ScrollToItem(int index, float scrollTime) { ScrolledTo = index; }
}
