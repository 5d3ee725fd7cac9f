// Stand-in for Unity's UI components (UnityEngine.UI), as far as the game's scripts call them.
// Nothing is drawn; a button's click is its public method called by the host.
namespace UnityEngine.UI
{
	/// <summary>Keeps value within [minValue, maxValue]; 0, 1 and 0 to begin with.</summary>
	public class Slider : Behaviour
	{
		float min, max = 1, current;

		public float minValue { get { return min; } set { min = value; this.value = current; } }

		public float maxValue { get { return max; } set { max = value; this.value = current; } }

		public float value
		{
			get { return current; }
			set { current = value < min ? min : value > max ? max : value; }
		}
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Outline : Behaviour
	{
		public Color effectColor;
	}
}
