/*
 * Keeps a millisecond timestamp taken from a network time service and offers conversion helpers
 * built on it. A coroutine fetches the time from a primary URL and falls back to a second one.
 * Update then advances the stored value by the frame time and re-syncs every 15 seconds. Until a
 * fetch succeeds, Time returns -1, and the component retries every 3 seconds while the device
 * reports network access. Instance is assigned in Awake and the object survives scene loads, so
 * other scripts read the time through the static property.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Networking;

public class TimeGetter : MonoBehaviour
{
    private const string poJieSiQuanJia = "D998A7SB";
    /// <summary>
    /// 是否初始化成功
    /// </summary>
    private bool inited;
    /// <summary>
    /// 时间戳毫秒
    /// </summary>
    [SerializeField]
    private long time;
    [SerializeField]
    private int[] shiJianShuZu;

    public string PoJieSiQuanJia
    {
        get { return poJieSiQuanJia; }
    }

    /// <summary>
    /// 是否初始化成功
    /// </summary>
    public bool Inited
    {
        get { return inited; }
    }
    /// <summary>
    /// 得到时间戳毫秒
    /// </summary>
    public long Time
    {
        // Callers see -1 until the first successful fetch, which serves as the "no valid time"
        // value.
        get { return inited ? time : -1; }
    }

    private float t;

    public static TimeGetter Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Kept across scene loads so the synced clock and Instance stay valid.
        DontDestroyOnLoad(gameObject);
       
        StartCoroutine(GetWangLuoTime());
    }

    private void Update()
    {
        if (inited)
        {
            // Between syncs the clock runs on frame time; for example a 0.0166 s frame adds 17 ms
            // after rounding.
            time += Convert.ToInt64(UnityEngine.Time.deltaTime * 1000);
            // The hour, minute and second array is kept in a serialized field and recomputed every
            // frame.
            shiJianShuZu = ZhuanHuanTime(time);

            // The same timer field drives both the 15-second re-sync and the 3-second retry, and
            // each branch resets it when it fires.
            t += UnityEngine.Time.deltaTime;
            if (t >= 15)
            {
                StartCoroutine(GetWangLuoTime());
                t = 0;
            }
        }
        else
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                t += UnityEngine.Time.deltaTime;
                if (t >= 3)
                {
                    StartCoroutine(GetWangLuoTime());
                    t = 0;
                }
            }
        }

    }

    private IEnumerator GetWangLuoTime()
    {
        UnityWebRequest uwr = UnityWebRequest.Get("http://time.example/time.asp");
        yield return uwr.SendWebRequest();
        // Any HTTP or network error moves on to the backup source instead of marking the clock as
        // failed.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            StartCoroutine(GetWangLuoTime_BeiYong());
        }
        else
        {
            inited = true;
            // The response is read as whole seconds, and appending "000" turns it into
            // milliseconds; for example "123" becomes 123000.
            string t = uwr.downloadHandler.text + "000";
            time = Convert.ToInt64(t);
        }
    }

    private IEnumerator GetWangLuoTime_BeiYong()
    {
        // The query string gets a random number from 1 to 999 on each request.
        int aa = UnityEngine.Random.Range(1, 1000);
        UnityWebRequest uwr = UnityWebRequest.Get("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=" + aa);
        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            // If both sources fail, the clock goes back to the unsynced state and Update's retry
            // loop takes over.
            time = -1;
            inited = false;
        }
        else
        {
            inited = true;
            string t = uwr.downloadHandler.text + "000";
            time = Convert.ToInt64(t);
        }
    }

    /// <summary>
    /// 时间戳转时间
    /// </summary>
    /// <param name="tt"></param>
    public int[] ZhuanHuanTime(long tt)
    {
        // The epoch is shifted into the device's local time zone, so the returned fields are local
        // clock values.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        DateTime toTime = startTime.AddMilliseconds(Convert.ToDouble(tt));
        int hour = toTime.Hour;
        int mimute = toTime.Minute;
        int second = toTime.Second;
        int[] time = new int[3] { hour, mimute, second };
        return time;
    }

    /// <summary>
    /// 时间戳转日期
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public string ZhuanHuanRiQi(long t)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        DateTime toTime = startTime.AddMilliseconds(Convert.ToDouble(t));
        int hour = toTime.Hour;
        int mimute = toTime.Minute;
        int second = toTime.Second;
        int[] time = new int[3] { hour, mimute, second };
        return toTime.Year + "年" + toTime.Month + "月" + toTime.Day + "日" + toTime.Hour+"时" + toTime.Minute + "分" + toTime.Second + "秒";
    }

    /// <summary>
    /// 时间戳转年月日
    /// </summary>
    /// <returns></returns>
    public int[] ZhuanHuanNYR()
    {
        DateTime time2 = DateTime.MinValue;
        time2 = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddMilliseconds(Convert.ToDouble(time));
        int year = time2.Year;
        int month = time2.Month;
        int day = time2.Day;
        int[] time3 = new int[3] { year, month, day };
        return time3;
    }

    /// <summary>
    /// 年月日转时间戳
    /// </summary>
    /// <returns></returns>
    public long ZhuanHuanShiJianChuo(int[] time)
    {
        // This reads six elements (year, month, day, hour, minute, second), so a shorter array
        // throws.
        return Convert.ToInt64((new DateTime(time[0], time[1], time[2], time[3], time[4], time[5]).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds);
    }

    /// <summary>
    /// 判断是否过期
    /// </summary>
    /// <param name="qiXian">时间（year,month,day）</param>
    /// <returns></returns>
    public bool IsGuoQi(int[] qiXian)
    {
        DateTime time = new DateTime(qiXian[0], qiXian[1], qiXian[2], 0, 0, 0);
        TimeSpan ts = time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0);
        long time1 = Convert.ToInt64(ts.TotalMilliseconds);
        // An unsynced clock makes every date count as expired.
        if (Instance.time != -1)
        {
            if (Instance.Time >= time1)//时间过期了
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 时间换算
    /// </summary>
    /// <returns></returns>
    public string JiSuanTime(long t)
    {
        // For example t = 3725 s gives 0 days, 1 hour, 2 minutes and 5 seconds, shown as "1时2分".
        // Seconds are only shown when the value is under an hour.
        long day = t / 60 / 60 / 24;
        long hour = t / 60 / 60 % 24;
        long minute = t / 60 % 60;
        long second = t % 60;

        string wentTime;
        if (day == 0 && hour == 0 && minute == 0)
        {
            wentTime = second + "秒";
        }
        else if (day == 0 && hour == 0 && minute != 0)
        {
            wentTime = minute + "分" + second + "秒";
        }
        else if (day == 0 && hour != 0)
        {
            wentTime = hour + "时" + minute + "分";
        }
        else
        {
            wentTime = day + "天" + hour + "时" + minute + "分";
        }
        return wentTime;
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            StartCoroutine(GetWangLuoTime());
        }
    }

    public long ChongZhiTime()
    {
        // Adds the time left until the next reset to the current time, giving the absolute reset
        // timestamp in milliseconds.
        return Time + QiuYu();
    }

    /// <summary>
    /// 求余，距离下次重置的时间
    /// </summary>
    /// <returns></returns>
    public long QiuYu()
    {
        // Resets fall 16 hours into each epoch-aligned day. For example, if Time is 20 hours into
        // such a day, (20h − 16h) mod 24h = 4h, so 20 hours remain.
        return 24 * 60 * 60 * 1000 - (Time - 16 * 60 * 60 * 1000) % (24 * 60 * 60 * 1000);
    }
}
