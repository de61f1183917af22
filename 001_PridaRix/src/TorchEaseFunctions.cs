// easing curves: value 0..1 goes from start to end
public class TorchEaseFunctions
{
	public static float easeInCubic( float start, float end, float value )
	{
		end -= start;
		return end * value * value * value + start;
	}

	public static float easeOutCubic( float start, float end, float value )
	{
		value--;
		end -= start;
		return end * ( value * value * value + 1f ) + start;
	}
}
