using System;
using System.Globalization;

/// <summary>
/// The clock and the time stamps that the save file keeps.
/// </summary>
public class DateTimeTool
{
    private static DateTimeTool ms_tool;

    public static DateTimeTool InitDateTimeTool()
    {
        if (ms_tool == null)
        {
            ms_tool = new DateTimeTool();
        }
        return ms_tool;
    }

    public DateTime NowTime
    {
        get { return DateTime.Now; }
    }

    /// <summary>
    /// A stamp that DateTime.Parse reads back, e.g. "2026-12-14 01:20:14".
    /// </summary>
    public string DateTimeToString(DateTime time)
    {
        return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// now - past; zero when past is empty or unreadable.
    /// </summary>
    public TimeSpan TimeSpanForDateTime(string past, DateTime now)
    {
        DateTime pastTime;
        if (string.IsNullOrEmpty(past) || !DateTime.TryParse(past, out pastTime))
        {
            return TimeSpan.Zero;
        }
        return now - pastTime;
    }
}
