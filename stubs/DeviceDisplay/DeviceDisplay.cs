// Stand-in for DeviceDisplay (native plugin for the screen's scale): the points-to-pixels factor, 1 unless the host sets it.
public static class DeviceDisplay
{
	public static float scaleFactor = 1;
}
