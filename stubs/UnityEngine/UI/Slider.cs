// Stand-in for Unity's UnityEngine.UI.Slider: a value kept between 0 and maxValue, as Unity clamps it.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		private float sliderValue;
		private float sliderMax = 1;

		public float value
		{
			get { return sliderValue; }
			set { sliderValue = Mathf.Clamp(value, 0, sliderMax); }
		}

		public float maxValue
		{
			get { return sliderMax; }
			set
			{
				sliderMax = value;
				this.value = sliderValue;
			}
		}
	}
}
