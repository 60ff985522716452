/*
 * Wraps a TimesDiscountsData held in the inherited od field and exposes it to the UI. Start and
 * end come out as day strings from TimeStamp.TimeToDayString, along with the description and the
 * package list itself.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class TimesDiscountsInfo : ActorInfo {
    public TimesDiscountsInfo(TimesDiscountsData _data) {
        this.serverData = _data;
    }

    /// <summary>
    /// The getter casts od with as, so it yields null when od holds another type.
    /// </summary>
    protected TimesDiscountsData serverData {
        get {
            return this.od as TimesDiscountsData;
        }
        set {
            this.od = value;
        }
    }

    public string StartTime {
        get {
            return TimeStamp.TimeToDayString(serverData.startTime);
        }
    }

    public string EndTime {
        get {
            return TimeStamp.TimeToDayString(serverData.endTime);
        }
    }

    public string DesLab {
        get {
            return serverData.desc;
        }
    }

    public List<act_point_package_des> TimesDiscountsDataList {
        get {
            return serverData.datas;
        }
    }
}
