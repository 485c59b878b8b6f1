// Stand-in for Unity's UI (UnityEngine.UI): a Text prints its new text in place of drawing it.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		string shown;

		public string text
		{
			get => shown;
			set
			{
				shown = value;
				Console.WriteLine(name + ": " + value);
			}
		}
	}

	public class Button : MonoBehaviour { }
}
