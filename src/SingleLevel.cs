/*
 * Keeps one leveling line's name, date, start and end times, and two ordered lists of head/content
 * string pairs: header info and observation entries. In the observation list a "Station" entry
 * opens each station's group. AnalyzeProcess walks the observation list and derives back and fore
 * heights per station into a height list. TurnToCoord then reduces that list to one entry per
 * named point, so it must run after AnalyzeProcess. CreateHtml re-reads the same observation list,
 * computes sight distances through CalAllDis and writes each station as four table rows, with
 * section summaries where marked. CreateTxt writes both lists back out as head:content lines, and
 * -9999.999 is treated throughout as a height that is not known.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;//写入文件必须使用流

namespace Norrofen
{
    /// <summary>
    /// All state lives in the instance, and the height and point lists are rebuilt from scratch
    /// only when AnalyzeProcess or TurnToCoord runs, so they go stale if entries are added
    /// afterwards.
    /// </summary>
    public class SingleLevel//单段水准线路
    {
        private String m_csName;  //线路名
        private String m_csDate;  //日期名
        /// <summary>
        /// Init sets start and end time to the same value; afterwards only SetETime and UpdateETime
        /// change the end time.
        /// </summary>
        private String m_csBTime; //开始时间
        private String m_csETime; //结束时间

        //此类仅负责报表数据处理
        private ArrayList m_InfoArray = new ArrayList();     //头信息
        /// <summary>
        /// Order is significant: every calculation treats an entry as belonging to the most recent
        /// "Station" entry before it. Entries before the first Station entry are ignored by the
        /// calculations and the HTML table, though CreateTxt still writes them.
        /// </summary>
        private ArrayList m_ProcessArray = new ArrayList();  //观测处理
        /// <summary>
        /// Filled only by AnalyzeProcess, which clears it first; a station is appended once seven
        /// counted entries have been read for it.
        /// </summary>
        private ArrayList m_HeightArray = new ArrayList();   //递推后的高程值
        /// <summary>
        /// Filled only by TurnToCoord from the height list; a name can appear more than once when
        /// its earlier entry holds the unknown height -9999.999.
        /// </summary>
        private ArrayList m_CoordArray = new ArrayList();    //有高程的节点数组

        //创建对象时初始化
        public SingleLevel()
        {
        }
        /// <summary>
        /// Does not clear the info or observation lists, so reusing an instance keeps the earlier
        /// entries.
        /// </summary>
        public void Init(String csName, String csDate, String csTime)
        {
            m_csName = csName;
            m_csDate = csDate;
            this.m_csBTime = this.m_csETime = csTime;
        }
        //getter和setter，名字&时间
        public String GetName()
        {
            return m_csName;
        }
        public String GetDate()
        {
            return m_csDate;
        }
        public String GetBTime()
        {
            return m_csBTime;
        }
        public String GetETime()
        {
            return m_csETime;
        }
        public void SetName(String csName)
        {
            m_csName = csName;
            return;
        }
        public void SetETime(String csTime)
        {
            m_csETime = csTime;
            return;
        }
        public void UpdateETime()
        {
            // Components are not zero-padded, so a time of 09:05:03 is stored as "9:5:3"; the
            // clock is read separately for each component.
            m_csETime = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString()
                    + ":" + DateTime.Now.Second.ToString();
        }
        //头信息&观测处理
        public int Info_Count()//获得头信息的条数
        {
            return m_InfoArray.Count;
        }
        public InfoObj Info_GetAt(int iIndex)//获得某条头信息
        {
            // The ArrayList indexer throws ArgumentOutOfRangeException for an index outside
            // 0..Count-1; the same holds for the other GetAt accessors.
            return (InfoObj)m_InfoArray[iIndex];
        }
        public void Info_Add(string Head, string Content)//添加头信息
        {
            InfoObj tmpInfo = new InfoObj(Head, Content);
            m_InfoArray.Add(tmpInfo);
        }
        public void Info_RemoveAll()//移除所有头数据
        {
            m_InfoArray.Clear();
        }
        public int Process_Count()//获得观察处理条数
        {
            return m_ProcessArray.Count;
        }
        public ProcessObj Process_GetAt(int iIndex)//获得某条观察数据
        {
            return (ProcessObj)m_ProcessArray[iIndex];
        }
        /// <summary>
        /// ArrayList.Insert accepts 0 to Count inclusive, where Count appends. Stations are
        /// delimited only by position, so inserting an entry just before a "Station" entry puts it
        /// into the previous station's group.
        /// </summary>
        public void Process_Insert(int iIndex, string Head, string Content)//在正确位置插入
        {
            ProcessObj tmpProc = new ProcessObj(Head, Content);
            m_ProcessArray.Insert(iIndex, tmpProc);
        }
        public void Process_Add(string Head, string Content)//添加新观察数据
        {
            ProcessObj tmpProc = new ProcessObj(Head, Content);
            m_ProcessArray.Add(tmpProc);
        }
        //①获得坐标点数组和高程计算处理的子函数
        public int Coord_Count()//获得有坐标值的点数目
        {
            return m_CoordArray.Count;
        }
        public COORDSTRUCT Coord_GetAt(int iIndex)//获得某个坐标结构体
        {
            return (COORDSTRUCT)m_CoordArray[iIndex];
        }
        public int Height_Count()//获得递推后的高度的个数
        {
            return m_HeightArray.Count;
        }
        public HEIGHTSTRUCT Height_GetAt(int iIndex)//获得某个高度处理结构体
        {
            return (HEIGHTSTRUCT)m_HeightArray[iIndex];
        }

        public double GetRawSpace() //获得原始格距
        {
            InfoObj tmpInfo;
            double dReturn = 1.0;
            for (int i = 0; i < this.Info_Count(); i++)
            {
                tmpInfo = this.Info_GetAt(i);
                if (tmpInfo.Head == "RSpace")
                {
                    dReturn = Convert.ToDouble(tmpInfo.Content);
                    break;
                }
            }
            return dReturn;
        }
        /// <summary>
        /// Only exact values are scaled: 1.0 and 0.1 both give 1000, 0.5 gives 5000 and 0.01 gives
        /// 1000. Any other raw value, say 2.0, is returned unchanged. Callers test the result
        /// against 1000.0 to decide on an extra factor of ten in sight distances.
        /// </summary>
        public double GetReadSpace() //转折系数
        {
            double dReturn = GetRawSpace();
            if (dReturn == 1.0)
                dReturn *= 1000.0;
            else if (dReturn == 0.1 || dReturn == 0.5)
                dReturn *= 10000.0;
            else if (dReturn == 0.01)
                dReturn *= 100000.0;
            return dReturn;
        }
        /// <summary>
        /// Rounds dData in place to iPlace decimals. The fractional part of the scaled value picks
        /// the path: exactly one half, within 1e-8, goes to the odd/even digit test below, and
        /// anything else goes to ordinary nearest rounding at the end. Zero and a negative iPlace
        /// leave the value unchanged.
        /// </summary>
        public void OddInEvnOut(ref double dData, int iPlace) //四舍六入，逢五奇进偶舍
        {
            if (dData == 0.0 || iPlace < 0)
                return;
            double dTmp = 1.0;
            double dSign = 1.0;
            if (dData < 0.0)
                dSign = -1.0;
            // dTmp becomes 10 to the power iPlace, e.g. 100 for two decimals.
            for (int i = 0; i < iPlace; i++)
                dTmp *= 10.0;
            double dLast = dData;
            // Fractional part of the scaled value with its sign kept, because the Int32 cast
            // truncates toward zero: 123.5 gives 0.5 and -123.5 gives -0.5.
            dLast = dLast * dTmp - (Int32)(dLast * dTmp);
            if (Math.Abs(Math.Abs(dLast) - 0.5) <= 0.00000001)
            {
                // These two steps isolate the last integer digit of the truncated scaled value.
                // For 12.5 at 0 places, 12/10 = 1.2, minus 1 is about 0.2, and times 10 is
                // 1.9999999999999996, which is why the digit tests use a tolerance.
                dLast = (Int32)(dData * dTmp) / 10.0;
                dLast = (dLast - (Int32)(dData * dTmp / 10.0)) * 10.0;
                if (Math.Abs(Math.Abs(dLast) - 1.0) <= 0.00000001
                        || Math.Abs(Math.Abs(dLast) - 3.0) <= 0.00000001
                        || Math.Abs(Math.Abs(dLast) - 5.0) <= 0.00000001
                        || Math.Abs(Math.Abs(dLast) - 7.0) <= 0.00000001
                        || Math.Abs(Math.Abs(dLast) - 9.0) <= 0.00000001)
                {
                    // Odd last digit: step one unit away from zero, so 3.5 becomes 4 and -3.5
                    // becomes -4.
                    dLast = (Int32)(dData * dTmp) / dTmp + 1.0 * dSign / dTmp;
                    dData = dLast;
                    return;
                }
                else
                {
                    // Even last digit: truncate, so 2.5 becomes 2 and 12.5 becomes 12.
                    dLast = (Int32)(dData * dTmp) / dTmp;
                    dData = dLast;
                    return;
                }
            }
            // Example: 1.236 at two places scales to 123.6, Convert.ToInt32 rounds that to 124,
            // and the result is 1.24. Convert.ToInt32 throws OverflowException when the scaled
            // value falls outside the Int32 range.
            dLast = dData;
            // Ordinary case. The 1e-8 nudge absorbs binary error just below a boundary.
            dData = Convert.ToInt32((dLast + 0.00000001) * dTmp) / dTmp;
        }
        /// <summary>
        /// Rebuilds the height list from the observation list. Each station's entries are collected
        /// into tmpHeight, and on the seventh counted entry the fore height is derived from the
        /// back height and the black readings before the station is appended. A station whose back
        /// height is unknown can still get one later, when the next Station entry or the end of the
        /// list is reached, from an earlier station at the same point.
        /// </summary>
        public Int16 AnalyzeProcess()//把原始数据换算成高程
        {
            ProcessObj tmpPro;
            bool bStart = false;
            int iGot = 0;
            double dSpace = 1000.0;
            HEIGHTSTRUCT tmpHeight = new HEIGHTSTRUCT("", "");

            // Divisor that turns the black-reading difference into a height difference: with 1000,
            // readings 1523 and 1203 give 320/1000 = 0.32.
            dSpace = GetReadSpace();//获得格距

            // Cleared first so that repeated calls do not duplicate stations.
            m_HeightArray.Clear();//清空原有数据

                //对观测数做处理，然后递推并存入新数组
            for (int i = 0; i < Process_Count(); i++)
            {
                tmpPro = Process_GetAt(i);
                //当不止一个测站时，就需要对上一站补推高程，只要获得一个为真的高程即可，如下
                if (tmpPro.Head == "Station")
                {
                    // tmpHeight still holds the station just finished. Its fields are never reset,
                    // so a station that omits a head keeps the previous station's value for it.
                    iGot = 0;
                    if (bStart)
                    {
                        // Back-fill for the finished station when its back height is unknown. The
                        // search takes an earlier station with the same back point and a known
                        // back height, or one whose fore point is this back point and has a known
                        // fore height; the first match in list order wins.
                        if (tmpHeight.BackHeight == -9999.999)
                        {//只要获得一个为真的高程即可，不需要所有前面的都是真
                            for (int j = 0; j < m_HeightArray.Count; j++)
                            {
                                if (((HEIGHTSTRUCT)m_HeightArray[j]).BackName == tmpHeight.BackName)
                                {
                                    if (((HEIGHTSTRUCT)m_HeightArray[j]).BackHeight
                                                == -9999.999)  
                                        continue;
                                    tmpHeight.BackHeight =
                                            ((HEIGHTSTRUCT)m_HeightArray[j]).BackHeight;
                                    iGot = 1;
                                    break;
                                }//当和后视点名匹配，往回看首先看看后视点在以前是不是作为前视点出现过了
                                else if (((HEIGHTSTRUCT)m_HeightArray[j]).ForeName
                                            == tmpHeight.BackName)//，如果以前作为前视点出现过了，那么它是调过高度了
                                {
                                    if (((HEIGHTSTRUCT)m_HeightArray[j]).ForeHeight
                                                != -9999.999)//我是去看该前视点的高程是不是真的
                                    {
                                        tmpHeight.BackHeight =
                                            ((HEIGHTSTRUCT)m_HeightArray[j]).ForeHeight;
                                        iGot = 1;//GOT为1就是说获得了咱们真的高程了
                                        break;
                                    }
                                }
                            }
                            if (tmpHeight.BackHeight != -9999.999)//高程是真，递推
                            {
                                // Example: a matched back height of 10.0 with BackBlack 1523,
                                // ForeBlack 1203 and divisor 1000 gives 10.32. The result replaces
                                // the last list entry, which is the station just finished when it
                                // reached seven entries.
                                tmpHeight.ForeHeight = tmpHeight.BackHeight +
                                    (tmpHeight.BackBlack - tmpHeight.ForeBlack) / dSpace;
                                m_HeightArray[m_HeightArray.Count - 1] = tmpHeight;
                            }
                        }
                    }
                    // From here on entries are read as the new station's, and the counter starts
                    // again at zero.
                    bStart = true;//开始了
                    iGot = 0;//计数变量置为0
                }//当不是Station(测段站)时，而是前后视点名称等参数的时候
                else if (iGot < 7)//所有参数数据可能多余或不够，但是只需要7个得到的值，只有7个才计算高差
                {
                    // Entries that come before the first Station entry are skipped.
                    if (bStart)
                    {
                        // iGot counts matching entries, not distinct heads. It is raised for every
                        // entry and lowered again for heads outside the counted set, so a head
                        // repeated within one station counts twice.
                        iGot += 1;
                        if (tmpPro.Head == "BackName")
                            tmpHeight.BackName = tmpPro.Content;
                        else if (tmpPro.Head == "ForeName")
                            tmpHeight.ForeName = tmpPro.Content;
                        else if (tmpPro.Head == "BackK")
                            tmpHeight.BackK = Convert.ToDouble(tmpPro.Content == "无" ? "0" : tmpPro.Content);
                        else if (tmpPro.Head == "ForeK")
                            tmpHeight.ForeK = Convert.ToDouble(tmpPro.Content == "无" ? "0" : tmpPro.Content);
                        else if (tmpPro.Head == "BackBlack")
                            tmpHeight.BackBlack = Convert.ToDouble(tmpPro.Content);
                        else if (tmpPro.Head == "ForeBlack")
                            tmpHeight.ForeBlack = Convert.ToDouble(tmpPro.Content);
                        else if (tmpPro.Head == "BackHeight")
                            tmpHeight.BackHeight = Convert.ToDouble(tmpPro.Content);
                        else if (tmpPro.Head == "ForeHeight")
                        {
                            tmpHeight.BackHeight = Convert.ToDouble(tmpPro.Content);
                            iGot -= 1;
                        }
                        else
                            iGot -= 1;
                            // On the seventh counted entry the station is appended. Later entries
                            // up to the next Station entry fail the iGot < 7 test and are ignored.
                            // An unknown back height leaves ForeHeight uncomputed here until the
                            // back-fill step.
                            if (iGot == 7)//数据齐全后计算前视高程
                            {
                                if (tmpHeight.BackHeight != -9999.999)
                                {
                                    tmpHeight.ForeHeight =
                                        tmpHeight.BackHeight + (tmpHeight.BackBlack - tmpHeight.ForeBlack)/ dSpace;
                                }
                                m_HeightArray.Add(tmpHeight);
                            }
                        }
                    }
            }
            //②递推完毕后，对最后一个测站补推高程
            if (bStart && tmpHeight.BackHeight == -9999.999)
            {
                // Same back-fill as at each Station entry, applied to the final station, which no
                // later Station entry would reach.
                for (int i = 0; i < m_HeightArray.Count; i++)
                {
                    if (((HEIGHTSTRUCT)m_HeightArray[i]).BackName == tmpHeight.BackName)
                    {
                        if (((HEIGHTSTRUCT)m_HeightArray[i]).BackHeight
                                    == -9999.999)
                            continue;
                        tmpHeight.BackHeight =
                                ((HEIGHTSTRUCT)m_HeightArray[i]).BackHeight;
                        break;
                    }
                    else if (((HEIGHTSTRUCT)m_HeightArray[i]).ForeName
                                == tmpHeight.BackName)
                    {
                        if (((HEIGHTSTRUCT)m_HeightArray[i]).ForeHeight
                                    != -9999.999)
                        {
                            tmpHeight.BackHeight =
                                ((HEIGHTSTRUCT)m_HeightArray[i]).ForeHeight;
                            break;
                        }
                    }
                }
                if (tmpHeight.BackHeight != -9999.999)
                {
                    tmpHeight.ForeHeight = tmpHeight.BackHeight +
                        (tmpHeight.BackBlack - tmpHeight.ForeBlack) / dSpace;
                    m_HeightArray[m_HeightArray.Count - 1] = tmpHeight;
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds the point list from the height list. For each station the back and fore points
        /// are added with their heights unless the list already holds that name with a known
        /// height. Example: stations A→B (10.00, 10.32) and B→C (10.32, 10.10) yield A 10.00, B
        /// 10.32 and C 10.10, with B added once. If AnalyzeProcess has not run, the height list is
        /// empty and so is the result.
        /// </summary>
        public void TurnToCoord()//把高程填入坐标里
        {
            HEIGHTSTRUCT tmpStruct = new HEIGHTSTRUCT("", "");
            COORDSTRUCT tmpCoord = new COORDSTRUCT("");
            bool bBack = false;
            bool bFore = false;

            m_CoordArray.Clear();
            for (int i = 0; i < this.Height_Count(); i++)//把高程填入到坐标点里面
            {
                tmpStruct = this.Height_GetAt(i);
                bBack = false;
                bFore = false;
                // Both flags are checked against the list as it stood before this station's
                // additions, so a station whose back and fore names are equal and not yet known
                // adds that name twice.
                for (int j = 0; j < this.Coord_Count(); j++)
                {
                    if (tmpStruct.BackName == this.Coord_GetAt(j).Name)
                    {
                        if (this.Coord_GetAt(j).z != -9999.999)
                            bBack = true;
                    }
                    if (tmpStruct.ForeName == this.Coord_GetAt(j).Name)
                    {
                        if (this.Coord_GetAt(j).z != -9999.999)
                            bFore = true;
                    }

                    if (bBack && bFore)
                        break;//这两个都为真的时候就不用往下看了，意思就是说，这两个点我之前已经得到了
                }
                // A name that is present only with the unknown height does not count as found, so
                // it is added again with this station's value, which may itself be unknown.
                if (!bBack)
                {
                    tmpCoord.Name = tmpStruct.BackName;
                    tmpCoord.z = tmpStruct.BackHeight;
                    m_CoordArray.Add(tmpCoord);//加入数组
                    bBack = false;
                }
                if (!bFore)
                {
                    tmpCoord.Name = tmpStruct.ForeName;
                    tmpCoord.z = tmpStruct.ForeHeight;
                    m_CoordArray.Add(tmpCoord);
                    bFore = false;
                }
            }
        }
        /************计算视距及视距差*************/
        public void CalAllDis(ref double dDisAll, ref RECORDSTRUCT tmpRecord)
        {
            double dTmp;
            double dSpace = 1000.0;
            dSpace = GetReadSpace();//测尺格数量获得
            // A distance is recomputed only when both stadia readings are non-empty and positive.
            // Otherwise whatever BackDis already held is kept, such as a value read from a
            // "BackDis" entry.
            if (tmpRecord.BackDown != "" && Convert.ToDouble(tmpRecord.BackDown) > 0.0 && tmpRecord.BackUp != "" && Convert.ToDouble(tmpRecord.BackUp) > 0.0)
            {
                // Example with divisor 1000: 1856 − 1432 = 424, 424 × 1000 / 100000 = 4.24, and
                // the extra factor of ten for the 1000 case gives 42.4. With divisor 5000 the same
                // readings give 21.2 and no extra factor.
                dTmp = (Convert.ToDouble(tmpRecord.BackDown) - Convert.ToDouble(tmpRecord.BackUp))
                                                                        * dSpace / 100000.0;
                if (dSpace == 1000.0)
                    dTmp *= 10.0;
                // Rounds to two decimals. Convert.ToInt32 rounds to the nearest integer and the
                // 1e-8 nudge lifts values sitting just below a half, so 42.365 gives 42.37.
                dTmp = (Convert.ToDouble(Convert.ToInt32(dTmp * 100.0 + 0.00000001))) / 100.0;//标尺分划长度换算
                tmpRecord.BackDis = Convert.ToString(dTmp);

            }
            if (tmpRecord.ForeDown != "" && Convert.ToDouble(tmpRecord.ForeDown) > 0.0 && tmpRecord.ForeUp != "" && Convert.ToDouble(tmpRecord.ForeUp) > 0.0)
            {
                dTmp = (Convert.ToDouble(tmpRecord.ForeDown) - Convert.ToDouble(tmpRecord.ForeUp))
                                                                        * dSpace / 100000.0;
                if (dSpace == 1000.0)
                    dTmp *= 10.0;
                dTmp = (Convert.ToDouble(Convert.ToInt32(dTmp * 100.0 + 0.00000001))) / 100.0;
                tmpRecord.ForeDis = Convert.ToString(dTmp);
            }
            // Back minus fore, computed on values scaled by 1000: 42.4 and 41.9 give 0.5.
            if (tmpRecord.BackDis != "" && tmpRecord.ForeDis != "")
            {
                dTmp = (Convert.ToDouble(tmpRecord.BackDis) * 1000.0 - Convert.ToDouble(tmpRecord.ForeDis) * 1000.0) / 1000.0;
                tmpRecord.DisOff = Convert.ToString(dTmp);
            }

            // dDisAll carries over between calls, so a caller keeps one variable for the whole
            // line and calls this once per station in order. DisAll is written even when DisOff is
            // empty.
            if (tmpRecord.DisOff != "")
                dDisAll = dDisAll + Convert.ToDouble(tmpRecord.DisOff);
            tmpRecord.DisAll = Convert.ToString(dDisAll);
            //后视距=（下丝-上丝）*格距系数/100000
            //前视距=（下丝-上丝）*格距系数/100000
            //距差=后视距-前视距
            //累积距差=前面所有距差的累加

            //后视 黑+K-红
            dTmp = (Convert.ToDouble(tmpRecord.BackBlack) + Convert.ToDouble(tmpRecord.BackK == "无" ? "0" : tmpRecord.BackK) - Convert.ToDouble(tmpRecord.BackRed));
            // Example: black 1523 + K 4787 − red 6310 = 0.
            tmpRecord.BackBKA = Convert.ToString(dTmp);
            //前视 黑+K-红
            dTmp = (Convert.ToDouble(tmpRecord.ForeBlack) + Convert.ToDouble(tmpRecord.ForeK == "无" ? "0" : tmpRecord.ForeK) - Convert.ToDouble(tmpRecord.ForeRed));
            tmpRecord.ForeBKA = Convert.ToString(dTmp);
            //后视与前视的差
            dTmp = Convert.ToDouble(tmpRecord.BackBKA) - Convert.ToDouble(tmpRecord.ForeBKA);
            // BFBKA is the back check minus the fore check, e.g. 0 − (−1) = 1.
            tmpRecord.BFBKA = Convert.ToString(dTmp);
        }
        /// <summary>
        /// Walks the observation list the same way Add_StationToHtml does but writes nothing, and
        /// returns the sum of every station's distance difference. The result is 0 when there is no
        /// Station entry. Each station is completed only when the next Station entry or the end of
        /// the list is reached, and the filled records are discarded.
        /// </summary>
        public double CalAllStationDis()
        {
            ProcessObj tmpPro;
            RECORDSTRUCT tmpRecord = new RECORDSTRUCT("");
            bool bStart = false;
            double dDisAll = 0.0;

            for (int i = 0; i < Process_Count(); i++)//获取观测数据
            {
                tmpPro = Process_GetAt(i);
                if (tmpPro.Head == "Station")
                {
                    if (bStart)
                    {
                        CalAllDis(ref dDisAll, ref tmpRecord);
                        // Cleared before the new name is set, so the name survives into the next
                        // record.
                        tmpRecord.ClearAllData();
                    }
                    tmpRecord.StationName = tmpPro.Content;
                    bStart = true;
                }
                // This block also runs for the Station entry itself, which matches none of the
                // heads below.
                if (bStart)
                {
                    if (tmpPro.Head == "BackName")
                        tmpRecord.BackName = tmpPro.Content;
                    else if (tmpPro.Head == "BackK")
                        tmpRecord.BackK = tmpPro.Content;
                    else if (tmpPro.Head == "BackDown")
                        tmpRecord.BackDown = tmpPro.Content;
                    else if (tmpPro.Head == "BackUp")
                        tmpRecord.BackUp = tmpPro.Content;
                    else if (tmpPro.Head == "BackDis")
                        tmpRecord.BackDis = tmpPro.Content;
                    else if (tmpPro.Head == "BackBlack")
                        tmpRecord.BackBlack = tmpPro.Content;
                    else if (tmpPro.Head == "BackRed")
                        tmpRecord.BackRed = tmpPro.Content;
                    else if (tmpPro.Head == "ForeName")
                        tmpRecord.ForeName = tmpPro.Content;
                    else if (tmpPro.Head == "ForeK")
                        tmpRecord.ForeK = tmpPro.Content;
                    else if (tmpPro.Head == "ForeDown")
                        tmpRecord.ForeDown = tmpPro.Content;
                    else if (tmpPro.Head == "ForeUp")
                        tmpRecord.ForeUp = tmpPro.Content;
                    else if (tmpPro.Head == "ForeDis")
                        tmpRecord.ForeDis = tmpPro.Content;
                    else if (tmpPro.Head == "ForeBlack")
                        tmpRecord.ForeBlack = tmpPro.Content;
                    else if (tmpPro.Head == "ForeRed")
                        tmpRecord.ForeRed = tmpPro.Content;
                }
            }
            if (bStart)
            {
                CalAllDis(ref dDisAll, ref tmpRecord);//最后的一个测站
                tmpRecord.ClearAllData();
            }

            return dDisAll;
        }
        /*********下面是输出的代码*********/
        public void CreateHtml(string csPath)
        {
            // Grade 2 applies when there is no "Grade" entry; otherwise the stored number plus
            // one. So "0" or "1" pick the first/second-order layout, and "2" or "3" the
            // third/fourth-order layout. Any other value gets the catch-all title and no column
            // headings. Convert.ToInt16 throws on text that is not a number.
            int iGrade = 2;

            for (int i = 0; i < Info_Count(); i++)//获取水准等级
            {
                if (Info_GetAt(i).Head == "Grade")
                {
                    iGrade = Convert.ToInt16(Info_GetAt(i).Content) + 1;
                    break;
                }
            }
            // Overwrites any existing file, because append is false, and writes GB2312 text to
            // match the charset in the meta tag.
            StreamWriter Txt = new StreamWriter(csPath, false, Encoding.GetEncoding("GB2312"));

            // finally closes the writer even when a step throws, which leaves a partial file
            // behind.
            try
            {
                Txt.WriteLine("<HTML>");
                Txt.WriteLine("<HEAD>");
                Txt.WriteLine("<!--示例公司-->");
                Txt.WriteLine("<meta charset=\"gb2312\" http-equiv=\"Content-Type\" content=\"text/html;\">");
                Txt.WriteLine("<TITLE>水准记录报告</TITLE>");
                Txt.WriteLine("</HEAD>");
                Txt.WriteLine("<BODY>");
                Txt.WriteLine("<table cellSpacing=\"0\" cellPadding=\"0\" width=\"650\" align=\"left\" border=\"0\">");
                Txt.WriteLine("<tr>");
                Txt.WriteLine("<td>");
                Txt.WriteLine("<table cellSpacing=\"0\" cellPadding=\"0\" width=\"640\" align=\"center\" border=\"0\">");
                // Header lines go in a borderless inner table. Column headings and station rows
                // share the bordered table below, so their column counts must agree: ten columns
                // for grades 1 and 2, eleven for 3 and 4.
                Add_InfoToHtml(Txt, iGrade);
                Txt.WriteLine("</table>");
                Txt.WriteLine("</td>");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr>");
                Txt.WriteLine("<td>");
                Txt.WriteLine("<table cellSpacing=\"0\" cellPadding=\"0\" width=\"640\" align=\"center\" border=\"1\">");
                Add_HeadToHtml(Txt, iGrade);
                Add_StationToHtml(Txt, iGrade);
                Txt.WriteLine("</table>");
                Txt.WriteLine("</td>");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("</table>");
                Txt.WriteLine("</BODY>");
                Txt.WriteLine("</HTML>");
            }
            finally
            {
                Txt.Close();
            }
        }
        /// <summary>
        /// Writes the info and observation lists in stored order as head:content lines, each list
        /// between its section tag and [END], overwriting any existing file.
        /// </summary>
        public void CreateTxt(string csPath)
        {
            StreamWriter Txt = new StreamWriter(csPath, false, Encoding.GetEncoding("GB2312"));
            string csLine = "[LEVEL_INFO_DATA]";

            Txt.WriteLine(csLine);
            for (int i = 0; i < Info_Count(); i++)
            {
                csLine = Info_GetAt(i).Head + ":" + Info_GetAt(i).Content;
                Txt.WriteLine(csLine);
            }
            csLine = "[END]";
            Txt.WriteLine(csLine);
            csLine = "[LEVEL_OBS_DATA]";
            Txt.WriteLine(csLine);
            for (int i = 0; i < Process_Count(); i++)
            {
                csLine = Process_GetAt(i).Head + ":" + Process_GetAt(i).Content;
                Txt.WriteLine(csLine);
            }
            csLine = "[END]";
            Txt.WriteLine(csLine);
            Txt.Close();
        }
        /// <summary>
        /// Fills four template lines by replacing placeholder words with header contents. A
        /// placeholder that has no matching entry stays in the output as the literal word.
        /// String.Replace changes every occurrence, so content containing a later placeholder word
        /// is replaced as well.
        /// </summary>
        public void Add_InfoToHtml(StreamWriter Txt, int iGrade)//水准记录报告的头信息输出
        {
            InfoObj tmpInfo;
            string csLine = "测自：BPath &nbsp;&nbsp;&nbsp;"
                            + "经过：MPath &nbsp;&nbsp;&nbsp;"
                            + "至：EPath &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                            + " Date";
            string csLine2 = "时刻始：BTime &nbsp;&nbsp;"
                            + "末：ETime &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp"
                            + "成像：Imaging";
            string csLine3 = "温度：Temperate &nbsp;&nbsp;云量：Cloud &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;风向风速：Wind";
            string csLine4 = "天气：Weather &nbsp;&nbsp;土质：Treetz &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;太阳方向：Sun";
            // Date and times come from the object's fields rather than from info entries.
            csLine = csLine.Replace("Date", this.GetDate());
            csLine2 = csLine2.Replace("BTime", this.GetBTime());
            csLine2 = csLine2.Replace("ETime", this.GetETime());

            Txt.WriteLine("<tr align=center>");
            // Title by grade: 1 or 2, then 3 or 4, otherwise the catch-all title.
            if (iGrade == 1 || iGrade == 2)
                AddOneCellToHtml(Txt, 1, 1, "<b><font size=5>一、二等水准观测记录报告</font><br>");
            else if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 1, "<b><font size=5>三、四等水准观测记录报告</font><br>");
            else
                AddOneCellToHtml(Txt, 1, 1, "<b><font size=5>等外水准观测记录报告</font><br>");//根其等级的不同输出
            Txt.WriteLine("</tr>");
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 1, "<br>");
            Txt.WriteLine("</tr>");
            for (int i = 0; i < Info_Count(); i++)
            {
                tmpInfo = Info_GetAt(i);
                // Only the first entry for each placeholder takes effect, because the replacement
                // removes the placeholder word.
                if (tmpInfo.Head == "BPath")
                    csLine = csLine.Replace("BPath", tmpInfo.Content);
                else if (tmpInfo.Head == "MPath")
                    csLine = csLine.Replace("MPath", tmpInfo.Content);
                else if (tmpInfo.Head == "EPath")
                    csLine = csLine.Replace("EPath", tmpInfo.Content);
                else if (tmpInfo.Head == "Imaging")
                    csLine2 = csLine2.Replace("Imaging", tmpInfo.Content);
                else if (tmpInfo.Head == "Temperate")
                    csLine3 = csLine3.Replace("Temperate", tmpInfo.Content);
                else if (tmpInfo.Head == "Cloud")
                    csLine3 = csLine3.Replace("Cloud", tmpInfo.Content);
                else if (tmpInfo.Head == "Wind")
                    csLine3 = csLine3.Replace("Wind", tmpInfo.Content);
                else if (tmpInfo.Head == "Weather")
                    csLine4 = csLine4.Replace("Weather", tmpInfo.Content);
                else if (tmpInfo.Head == "Treetz")
                    csLine4 = csLine4.Replace("Treetz", tmpInfo.Content);
                else if (tmpInfo.Head == "Sun")
                    csLine4 = csLine4.Replace("Sun", tmpInfo.Content);
            }
            Txt.WriteLine("<tr align=left>");
            AddOneCellToHtml(Txt, 1, 1, csLine);
            Txt.WriteLine("</tr>");
            Txt.WriteLine("<tr align=left>");
            AddOneCellToHtml(Txt, 1, 1, csLine2);
            Txt.WriteLine("</tr>");
            Txt.WriteLine("<tr align=left>");
            AddOneCellToHtml(Txt, 1, 1, csLine3);
            Txt.WriteLine("</tr>");
            Txt.WriteLine("<tr align=left>");
            AddOneCellToHtml(Txt, 1, 1, csLine4);
            Txt.WriteLine("</tr>");
        }
        /// <summary>
        /// Writes four header rows to match the four rows per station that AddRecordToHtml writes.
        /// Cells with rowspan 4 span the whole block. Grades 3 and 4 add a mean height-difference
        /// column, and other grades write no heading rows.
        /// </summary>
        public void Add_HeadToHtml(StreamWriter Txt, int iGrade)//观测水准记录的表头输出
        {
            if (iGrade == 1 || iGrade == 2)
            {
                // Column positions in the first row: station, back staff, reading, fore staff,
                // reading, direction, two staff-reading columns, check and remarks.
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 4, 1, "<br>测站<br>编号<br>");
                AddOneCellToHtml(Txt, 2, 1, "后<br>尺");
                AddOneCellToHtml(Txt, 1, 1, "上丝");
                AddOneCellToHtml(Txt, 2, 1, "前<br>尺");
                AddOneCellToHtml(Txt, 1, 1, "上丝");
                AddOneCellToHtml(Txt, 4, 1, "方向<br>及<br>尺号");
                AddOneCellToHtml(Txt, 2, 2, "标尺读数");
                AddOneCellToHtml(Txt, 4, 1, "基+K<br>-辅<br>(一减二)");
                AddOneCellToHtml(Txt, 4, 1, "备考");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 1, 1, "下丝");
                AddOneCellToHtml(Txt, 1, 1, "下丝");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 1, 2, "后距");
                AddOneCellToHtml(Txt, 1, 2, "前距");
                AddOneCellToHtml(Txt, 2, 1, "基本分划<br>(一次)");
                AddOneCellToHtml(Txt, 2, 1, "辅助分划<br>(二次)");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 1, 2, "视距差d");
                AddOneCellToHtml(Txt, 1, 2, "∑d");
                Txt.WriteLine("</tr>");
            }
            else if (iGrade == 3 || iGrade == 4)
            {
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 4, 1, "<br>测站<br>编号<br>");
                AddOneCellToHtml(Txt, 2, 1, "后<br>尺");
                AddOneCellToHtml(Txt, 1, 1, "下丝");
                AddOneCellToHtml(Txt, 2, 1, "前<br>尺");
                AddOneCellToHtml(Txt, 1, 1, "下丝");
                AddOneCellToHtml(Txt, 4, 1, "方向<br>及<br>尺号");
                AddOneCellToHtml(Txt, 2, 2, "标尺读数");
                AddOneCellToHtml(Txt, 4, 1, "K+黑<br>-红");
                AddOneCellToHtml(Txt, 4, 1, "高差<br>中数");
                AddOneCellToHtml(Txt, 4, 1, "备考");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 1, 1, "上丝");
                AddOneCellToHtml(Txt, 1, 1, "上丝");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 1, 2, "后距");
                AddOneCellToHtml(Txt, 1, 2, "前距");
                AddOneCellToHtml(Txt, 2, 1, "黑面");
                AddOneCellToHtml(Txt, 2, 1, "红面");
                Txt.WriteLine("</tr>");
                Txt.WriteLine("<tr align=center>");
                AddOneCellToHtml(Txt, 1, 2, "视距差d");
                AddOneCellToHtml(Txt, 1, 2, "∑d");
                Txt.WriteLine("</tr>");
            }
            return;
        }
        /// <summary>
        /// Writes one four-row block per station, plus a section-summary block after each station
        /// whose ForeAttri is "1". Stadia and mid readings are summed from the last summary onward.
        /// The running ∑d uses dDisAll, while summaries use dSectDis. A station is completed only
        /// when the next Station entry or the end of the list is reached.
        /// </summary>
        public void Add_StationToHtml(StreamWriter Txt, int iGrade)
        {
            ProcessObj tmpPro;
            RECORDSTRUCT tmpRecord = new RECORDSTRUCT("");
            // iCnt counts blocks written, records and summaries alike. bFirst turns false from the
            // second block on, so only the very first station can never close a section.
            int iCnt = 0;
            bool bFirst = true;
            bool bStart = false;
            double SigUp = 0.0, SigDown = 0.0, SigBlack = 0.0,
                    SigRed = 0.0, SigFUp = 0.0, SigFDown = 0.0,
                    SigFBlack = 0.0, SigFRed = 0.0;
            // dSectDis is never reset, so each summary's ∑d continues from the previous summary's.
            double dDisAll = 0.0, dSectDis = 0.0;

            for (int i = 0; i < Process_Count(); i++)
            {
                tmpPro = Process_GetAt(i);
                if (tmpPro.Head == "Station")
                {
                    if (bStart)
                    {
                        CalAllDis(ref dDisAll, ref tmpRecord);
                        // Sums must be taken after CalAllDis but before ClearAllData. Empty stadia
                        // readings add nothing.
                        SigUp += Convert.ToDouble(tmpRecord.BackUp == "" ? "0" : tmpRecord.BackUp);
                        SigDown += Convert.ToDouble(tmpRecord.BackDown == "" ? "0" : tmpRecord.BackDown);
                        SigBlack += Convert.ToDouble(tmpRecord.BackBlack);
                        SigRed += Convert.ToDouble(tmpRecord.BackRed);
                        SigFUp += Convert.ToDouble(tmpRecord.ForeUp == "" ? "0" : tmpRecord.ForeUp);
                        SigFDown += Convert.ToDouble(tmpRecord.ForeDown == "" ? "0" : tmpRecord.ForeDown);
                        SigFBlack += Convert.ToDouble(tmpRecord.ForeBlack);
                        SigFRed += Convert.ToDouble(tmpRecord.ForeRed);
                        AddRecordToHtml(Txt, iGrade, tmpRecord);//添加到表格
                        iCnt++;
                        if (iCnt > 1)
                            bFirst = false;
                        // ForeAttri comes from this station's own entries.
                        if (tmpRecord.ForeAttri == "1" && !bFirst)
                        {
                            // The record is overwritten with the section sums. CalAllDis is then
                            // run on it with a sum of its own, so the running ∑d is left alone.
                            tmpRecord.SetAllValue("测段计算", "", "", "0",
                                    Convert.ToString(SigDown), Convert.ToString(SigUp),
                                    Convert.ToString(SigBlack), Convert.ToString(SigRed), "0",
                                    Convert.ToString(SigFDown), Convert.ToString(SigFUp),
                                    Convert.ToString(SigFBlack), Convert.ToString(SigFRed),
                                    tmpRecord.ForeAttri);
                            CalAllDis(ref dSectDis, ref tmpRecord);
                            AddSectToHtml(Txt, iGrade, tmpRecord);//添加测段计算
                            SigUp = SigDown = SigBlack = SigRed = SigFUp =
                                    SigFDown = SigFBlack = SigFRed = 0.0;//置为0然后用于下一测段计算。
                            iCnt++;
                        }
                        // Cleared after the summary, so summed values never leak into the next
                        // station's record.
                        tmpRecord.ClearAllData();//每测站计算后写入表格后就清空
                    }
                    tmpRecord.StationName = tmpPro.Content;
                    bStart = true;
                }
                // ForeAttri is read here; CalAllStationDis does not read it.
                if (bStart)
                {
                    if (tmpPro.Head == "BackName")
                        tmpRecord.BackName = tmpPro.Content;
                    else if (tmpPro.Head == "BackK")
                        tmpRecord.BackK = tmpPro.Content;
                    else if (tmpPro.Head == "BackDown")
                        tmpRecord.BackDown = tmpPro.Content;
                    else if (tmpPro.Head == "BackUp")
                        tmpRecord.BackUp = tmpPro.Content;
                    else if (tmpPro.Head == "BackDis")
                        tmpRecord.BackDis = tmpPro.Content;
                    else if (tmpPro.Head == "BackBlack")
                        tmpRecord.BackBlack = tmpPro.Content;
                    else if (tmpPro.Head == "BackRed")
                        tmpRecord.BackRed = tmpPro.Content;
                    else if (tmpPro.Head == "ForeName")
                        tmpRecord.ForeName = tmpPro.Content;
                    else if (tmpPro.Head == "ForeK")
                        tmpRecord.ForeK = tmpPro.Content;
                    else if (tmpPro.Head == "ForeDown")
                        tmpRecord.ForeDown = tmpPro.Content;
                    else if (tmpPro.Head == "ForeUp")
                        tmpRecord.ForeUp = tmpPro.Content;
                    else if (tmpPro.Head == "ForeDis")
                        tmpRecord.ForeDis = tmpPro.Content;
                    else if (tmpPro.Head == "ForeBlack")
                        tmpRecord.ForeBlack = tmpPro.Content;
                    else if (tmpPro.Head == "ForeRed")
                        tmpRecord.ForeRed = tmpPro.Content;
                    else if (tmpPro.Head == "ForeAttri")
                        tmpRecord.ForeAttri = tmpPro.Content;
                }
            }
            // The last station is handled after the loop in the same way, including a possible
            // closing summary.
            if (bStart)
            {
                CalAllDis(ref dDisAll, ref tmpRecord);
                SigUp += Convert.ToDouble(tmpRecord.BackUp == "" ? "0" : tmpRecord.BackUp);
                SigDown += Convert.ToDouble(tmpRecord.BackDown == "" ? "0" : tmpRecord.BackDown);
                SigBlack += Convert.ToDouble(tmpRecord.BackBlack);
                SigRed += Convert.ToDouble(tmpRecord.BackRed);
                SigFUp += Convert.ToDouble(tmpRecord.ForeUp == "" ? "0" : tmpRecord.ForeUp);
                SigFDown += Convert.ToDouble(tmpRecord.ForeDown == "" ? "0" : tmpRecord.ForeDown);
                SigFBlack += Convert.ToDouble(tmpRecord.ForeBlack);
                SigFRed += Convert.ToDouble(tmpRecord.ForeRed);
                AddRecordToHtml(Txt, iGrade, tmpRecord);//添加到表格
                iCnt++;
                if (iCnt > 1)
                    bFirst = false;
                if (tmpRecord.ForeAttri == "1" && !bFirst)
                {
                    tmpRecord.SetAllValue("测段计算", "", "", "0",
                            Convert.ToString(SigDown), Convert.ToString(SigUp),
                            Convert.ToString(SigBlack), Convert.ToString(SigRed), "0",
                            Convert.ToString(SigFDown), Convert.ToString(SigFUp),
                            Convert.ToString(SigFBlack), Convert.ToString(SigFRed),
                            tmpRecord.ForeAttri);
                    CalAllDis(ref dSectDis, ref tmpRecord);
                    AddSectToHtml(Txt, iGrade, tmpRecord);//添加测段计算
                    SigUp = SigDown = SigBlack = SigRed = SigFUp =
                            SigFDown = SigFBlack = SigFRed = 0.0;
                    iCnt++;
                }
                tmpRecord.ClearAllData();//清除数据
            }
        }
        /// <summary>
        /// Writes one section summary. Distances here are rounded to one decimal.
        /// </summary>
        public void AddSectToHtml(StreamWriter Txt, int iGrade, RECORDSTRUCT Record)
        {
            // Lays out four rows the way AddRecordToHtml does, but from summed readings. Distances
            // are recomputed here, the back-minus-fore differences are shown, grades 3 and 4 get
            // the rounded mean difference, and grades 1 and 2 get h.
            double dTmp;
            double dSpace=1000; //获得测尺格数
            dSpace = GetReadSpace();
            double dAccur = 0.0;
            Txt.WriteLine("<tr align=center>");
            //测段第一行

            AddOneCellToHtml(Txt, 4, 1, Record.StationName);
            AddOneCellToHtml(Txt, 1, 2, Record.BackUp);
            AddOneCellToHtml(Txt, 1, 2, Record.ForeUp);
            AddOneCellToHtml(Txt, 1, 1, "后");
            AddOneCellToHtml(Txt, 1, 1, Record.BackBlack);
            AddOneCellToHtml(Txt, 1, 1, Record.BackRed);
            AddOneCellToHtml(Txt, 1, 1, "<br>");
            if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 1, "<br>");//空位
            AddOneCellToHtml(Txt, 4, 1, "<br>");
            Txt.WriteLine("</tr>");

            //测段第二行
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 2, Record.BackDown);
            AddOneCellToHtml(Txt, 1, 2, Record.ForeDown);
            AddOneCellToHtml(Txt, 1, 1, "前");
            AddOneCellToHtml(Txt, 1, 1, Record.ForeBlack);
            AddOneCellToHtml(Txt, 1, 1, Record.ForeRed);
            AddOneCellToHtml(Txt, 1, 1, "<br>");
            if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 1, "<br>");
            Txt.WriteLine("</tr>");
            // Overwrites the distance CalAllDis set. Example with divisor 1000: summed down 3712
            // and up 2864 give 848 × 1000 / 100000 = 8.48, and times ten gives 84.8.
            dTmp = (Convert.ToDouble(Record.BackDown) - Convert.ToDouble(Record.BackUp))
                    * dSpace / 100000.0;
            if (dSpace == 1000.0)
                dTmp *= 10.0;
            dTmp = Convert.ToDouble(Convert.ToInt32(dTmp * 10.0 + 0.00000001)) / 10.0;
            Record.BackDis = Convert.ToString(dTmp);
            dTmp = (Convert.ToDouble(Record.ForeDown) - Convert.ToDouble(Record.ForeUp))
                    * dSpace / 100000.0;
            if (dSpace == 1000.0)
                dTmp *= 10.0;
            dTmp = Convert.ToDouble(Convert.ToInt32(dTmp * 10.0 + 0.00000001)) / 10.0;
            Record.ForeDis = Convert.ToString(dTmp);
            //第三行
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 2, Record.BackDis);
            AddOneCellToHtml(Txt, 1, 2, Record.ForeDis);
            AddOneCellToHtml(Txt, 1, 1, "后-前");
            // dAccur keeps the summed black difference for the mean computed below.
            dAccur = dTmp = Convert.ToDouble(Record.BackBlack) - Convert.ToDouble(Record.ForeBlack);
            AddOneCellToHtml(Txt, 1, 1, dTmp.ToString());
            dTmp = Convert.ToDouble(Record.BackRed) - Convert.ToDouble(Record.ForeRed);
            AddOneCellToHtml(Txt, 1, 1, dTmp.ToString());
            AddOneCellToHtml(Txt, 1, 1, Record.BFBKA);
            if (iGrade == 3 || iGrade == 4)
            {
                // When the record's K values are zero, BFBKA equals the black difference minus the
                // red difference, so this is their average. Black 640 and red 644 give BFBKA −4
                // and 640 + 2 = 642, rounded to a whole number.
                dTmp = dAccur - Convert.ToDouble(Record.BFBKA) / 2.0;
                //单双舍去
                OddInEvnOut(ref dTmp, 0);
                AddOneCellToHtml(Txt, 1, 1, dTmp.ToString());
            }
            Txt.WriteLine("</tr>");
            //第四行
            dTmp = Convert.ToDouble(Record.BackDis) + Convert.ToDouble(Record.ForeDis);
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 2, "<br>");

            AddOneCellToHtml(Txt, 1, 2, dTmp.ToString());
            if (iGrade == 1 || iGrade == 2)
            {
                AddOneCellToHtml(Txt, 1, 1, "h");//一二等水准输出测段高差
                // The same mean scaled by dSpace/100000 and rounded to two decimals: 642 with
                // divisor 1000 gives 6.42. No factor of ten is applied here.
                dTmp = (dAccur - Convert.ToDouble(Record.BFBKA) / 2.0)
                        * dSpace / 100000.0;
                OddInEvnOut(ref dTmp, 2);
                AddOneCellToHtml(Txt, 1, 3, dTmp.ToString());
            }
            else if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 5, "<br>");
            Txt.WriteLine("</tr>");
        }
        /// <summary>
        /// Writes one station as four rows from the text fields CalAllDis filled. The station and
        /// remarks cells span all four rows. Grades 3 and 4 get an empty mean-column cell in the
        /// first three rows and a wider blank in the last.
        /// </summary>
        public void AddRecordToHtml(StreamWriter Txt, int iGrade, RECORDSTRUCT Record)
        {
            Txt.WriteLine("<tr align=center>");//新起一行
            AddOneCellToHtml(Txt, 4, 1, Record.StationName);//测站编号填写
            AddOneCellToHtml(Txt, 1, 2, Record.BackUp); //后视上丝
            AddOneCellToHtml(Txt, 1, 2, Record.ForeUp); //前视上丝
            AddOneCellToHtml(Txt, 1, 1, "后");
            AddOneCellToHtml(Txt, 1, 1, Record.BackBlack);//黑红面中丝读数
            AddOneCellToHtml(Txt, 1, 1, Record.BackRed);
            AddOneCellToHtml(Txt, 1, 1, Record.BackBKA);
            if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 1, "<br>");//空位
            AddOneCellToHtml(Txt, 4, 1, "<br>");
            Txt.WriteLine("</tr>");//第一行：后视

            //第二行：前视
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 2, Record.BackDown);
            AddOneCellToHtml(Txt, 1, 2, Record.ForeDown);
            AddOneCellToHtml(Txt, 1, 1, "前");
            AddOneCellToHtml(Txt, 1, 1, Record.ForeBlack);
            AddOneCellToHtml(Txt, 1, 1, Record.ForeRed);
            AddOneCellToHtml(Txt, 1, 1, Record.ForeBKA);
            if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 1, "<br>");
            Txt.WriteLine("</tr>");

            //第三行：视距及后-前
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 2, Record.BackDis);
            AddOneCellToHtml(Txt, 1, 2, Record.ForeDis);
            AddOneCellToHtml(Txt, 1, 1, "后-前");
            // The per-station black and red differences are left blank; only BFBKA is shown.
            AddOneCellToHtml(Txt, 1, 1, "<br>");
            AddOneCellToHtml(Txt, 1, 1, "<br>");
            AddOneCellToHtml(Txt, 1, 1, Record.BFBKA);
            if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 1, "<br>");
            Txt.WriteLine("</tr>");

            //第四行：视距差及累积视距差
            Txt.WriteLine("<tr align=center>");
            AddOneCellToHtml(Txt, 1, 2, Record.DisOff);
            AddOneCellToHtml(Txt, 1, 2, Record.DisAll);
            // For grades other than 1 to 4 the last row holds only the two distance cells.
            if (iGrade == 1 || iGrade == 2)
            {
                AddOneCellToHtml(Txt, 1, 1, "h");
                AddOneCellToHtml(Txt, 1, 3, "<br>");
            }
            else if (iGrade == 3 || iGrade == 4)
                AddOneCellToHtml(Txt, 1, 5, "<br>");
            Txt.WriteLine("</tr>");
        }
        /// <summary>
        /// csText is written verbatim between the tags, which is how callers pass markup such as
        /// &lt;br&gt; and &lt;b&gt;. Spans go straight into the rowspan and colspan attributes.
        /// </summary>
        public void AddOneCellToHtml(StreamWriter Txt, int iRowSpan, int iColSpan, String csText)
        {
            String csLine = "<td rowspan="
                            + iRowSpan.ToString()
                            + " colspan="
                            + iColSpan.ToString()
                            + ">"
                            + csText
                            + "</td>";
            Txt.WriteLine(csLine);
            return;
        }
    }
}
