/// <summary>
/// Common ad defs.
/// </summary>
public enum AdSize
{
	BANNER,
	IAB_MRECT,
	IAB_BANNER,
	IAB_LEADERBOARD,
    SMART_BANNER
}

/// <summary>
/// The orientation of Ad View.
/// </summary>
public enum AdOrientation {
	HORIZONTAL,
	VERTICAL
}

/// <summary>
/// The ad position.
/// </summary>
public enum AdHorizontalPosition {
	CENTER_HORIZONTAL,
	LEFT,
	RIGHT
}

public enum AdVerticalPosition {
	CENTER_VERTICAL,
	TOP,
	BOTTOM
}

/// <summary>
/// Ad Mockup Request Style.
/// </summary>
public enum AdMockupStyle {
	DARK,
	LIGHT
}

/// <summary>
/// Ad Gender.
/// </summary>
public enum AdGender {
	UNKNOWN,
	MALE,
	FEMALE
}

/// <summary>
/// Ad Month for setting Birth Date.
/// </summary>
public enum AdMonth {
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}
