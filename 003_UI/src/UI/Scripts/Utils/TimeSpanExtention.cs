/*
 * Formats a TimeSpan for display from its largest non-zero units, wrapped in rich-text size tags.
 * It also shifts a TimeSpan by the sub-second part of the time since the previous CorrectTime
 * call. That previous time is held in one static field shared by all callers.
 */
using System;

namespace UI.Scripts.Utils
{
	/// <summary>
	/// TimeSpan の拡張メソッド定義クラス
	/// </summary>
	public static class TimeSpanExtention
	{
	    private static string FORMAT_WITH_DAY     = "<size=25>{0:D2}</size>日<size=25>{1:D2}</size>時間<size=25>{2:D2}</size>分";
	    private static string FORMAT_WITH_HOURS   = "<size=25>{0:D2}</size>時間<size=25>{1:D2}</size>分";
	    private static string FORMAT_WITH_MINUTES = "<size=25>{0:D2}</size>分<size=25>{1:D2}</size>秒";
	    private static string FORMAT_WITH_SECOND  = "<size=25>{0:D2}</size>秒";

	    /// <summary>
	    /// 拡張メソッド : TimeSpanを表示用の文字列に変換
	    /// </summary>
	    public static string ToArenaTimeFormat(this TimeSpan timeSpan)
	    {
	        // These are components, not totals. For example, 1 day 2 h 3 min 4 s shows 01日, 02時間
	        // and 03分, and the seconds are dropped.
	        if (timeSpan.Days > 0)
	        {
	            return string.Format(FORMAT_WITH_DAY, timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
	        }
	        if (timeSpan.Hours > 0)
	        {
	            return string.Format(FORMAT_WITH_HOURS, timeSpan.Hours, timeSpan.Minutes);
	        }
	        if (timeSpan.Minutes > 0)
	        {
	            return string.Format(FORMAT_WITH_MINUTES, timeSpan.Minutes, timeSpan.Seconds);
	        }
	        return string.Format(FORMAT_WITH_SECOND, timeSpan.Seconds);
	    }
	    
	    private static DateTime _lastNow;
	    /// <summary>
	    /// Uses the seconds component of the gap since the last call, plus its fraction of a
	    /// second. A 0.3 s gap adds 700 ms and a 1.4 s gap subtracts 400 ms. A 60.3 s gap has a
	    /// seconds component of 0, so it also adds 700 ms. Any other seconds component leaves the
	    /// span unchanged.
	    /// </summary>
	    public static TimeSpan CorrectTime(this TimeSpan timeSpan)
	    {
	        var now = DateTime.Now;

	        var differ_s = now.Subtract(_lastNow).Seconds;
	        var differ_ms = now.Subtract(_lastNow).TotalMilliseconds;
	        var differ_ts = now.Subtract(_lastNow).TotalSeconds;
	        // Total seconds minus whole seconds, which is the fraction in [0,1) for a positive
	        // gap.
	        var differ_only_ms = differ_ts - (int)(differ_ms / 1000);

	        _lastNow = now;
	        
            switch(differ_s)
            {
                case 0:
                    timeSpan = timeSpan.Add(TimeSpan.FromMilliseconds(1000 - (differ_only_ms*1000)));
                    break;
                case 1:
                    timeSpan = timeSpan.Subtract(TimeSpan.FromMilliseconds(differ_only_ms*1000));
                    break;
            }
	        return timeSpan;
	    }
	}
}
