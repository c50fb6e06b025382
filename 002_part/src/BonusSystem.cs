using System;

// Daily bonus phase, worked out at first read: never claimed or 24 to 48 hours since the last
// claim = GET_MELONS, under 24 h = NO_MELONS_YET, over 48 h = RESET. TitleMain clears it once given.
public static class BonusSystem
{
	static BonusState? state;

	public static BonusState bonusState
	{
		get
		{
			if (state == null)
			{
				int last = Configuration.bonusTimestamp();
				int since = (int)Utils.getTimeStamp(DateTime.Now) - last, day = 24 * 3600;
				state = last == 0 || since >= day && since <= 2 * day ? BonusState.GET_MELONS : since < day ? BonusState.NO_MELONS_YET : BonusState.RESET;
			}
			return state.Value;
		}
		set { state = value; }
	}
}
