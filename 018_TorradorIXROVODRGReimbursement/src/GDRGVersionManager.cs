using System;
using System.Diagnostics.CodeAnalysis;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    /// <summary>
    /// Manages German diagnose related grouping (GDRG) table versions.
    /// </summary>
    public class GDRGVersionManager
    {
        /// <summary>
        /// Index for target year.
        /// </summary>
        internal const int TargetYear = 8;

        /// <summary>
        /// Index for MDC table.
        /// </summary>
        public const int MDCTable = 0;

        /// <summary>
        /// Index for DRG table.
        /// </summary>
        public const int DRGTable = 1;

        /// <summary>
        /// Index for ICD table.
        /// </summary>
        public const int ICDTable = 2;

        /// <summary>
        /// Index for OPS table.
        /// </summary>
        public const int OPSTable = 4;

        /// <summary>
        /// Index for DRG version.
        /// </summary>
        public const int DRGVersion = 5;

        /// <summary>
        /// Index for grouper version text.
        /// </summary>
        public const int GrouperVersionText = 6;

        /// <summary>
        /// Index for grouper version number.
        /// </summary>
        public const int GrouperVersionNumber = 7;

        /// <summary>
        /// G-DRG V2003.
        /// </summary>
        public const int GDRG2003_Version = 1;

        /// <summary>
        /// G-DRG V2003/04
        /// </summary>
        public const int GDRG2003_04_Version = 2;

        /// <summary>
        /// Version numbers are dense from 1 to 59 and grouped by target year. Within each group,
        /// the transition versions come first and the pure-year version comes last: for example,
        /// 2015/17 is 40, 2016/17 is 41 and 2017 is 42. The values must stay distinct, because they
        /// are used as case labels in ToTargetYear and a duplicate would not compile. A new version
        /// also needs a case there and, for a new year, one in GetVersionByAdmissionDate.
        /// </summary>
        public const int GDRG2004_Version = 3;
        public const int GDRG2003_05_Version = 4;
        public const int GDRG2004_05_Version = 5;
        public const int GDRG2005_Version = 6;
        public const int GDRG2004_06_Version = 7;
        public const int GDRG2005_06_Version = 8;
        public const int GDRG2006_Version = 9;
        public const int GDRG2005_07_Version = 10;
        public const int GDRG2006_07_Version = 11;
        public const int GDRG2007_Version = 12;
        public const int GDRG2006_08_Version = 13;
        public const int GDRG2007_08_Version = 14;
        public const int GDRG2008_Version = 15;
        public const int GDRG2007_09_Version = 16;
        public const int GDRG2008_09_Version = 17;
        public const int GDRG2009_Version = 18;
        public const int GDRG2008_10_Version = 19;
        public const int GDRG2009_10_Version = 20;
        public const int GDRG2010_Version = 21;
        public const int GDRG2009_11_Version = 22;
        public const int GDRG2010_11_Version = 23;
        public const int GDRG2011_Version = 24;
        public const int GDRG2010_12_Version = 25;
        public const int GDRG2011_12_Version = 26;
        public const int GDRG2012_Version = 27;
        public const int GDRG2011_13_Version = 28;
        public const int GDRG2012_13_Version = 29;
        public const int GDRG2013_Version = 30;
        public const int GDRG2012_14_Version = 31;
        public const int GDRG2013_14_Version = 32;
        public const int GDRG2014_Version = 33;
        public const int GDRG2013_15_Version = 34;
        public const int GDRG2014_15_Version = 35;
        public const int GDRG2015_Version = 36;
        public const int GDRG2014_16_Version = 37;
        public const int GDRG2015_16_Version = 38;
        public const int GDRG2016_Version = 39;
        public const int GDRG2015_17_Version = 40;
        public const int GDRG2016_17_Version = 41;

        /// <summary>
        /// G-DRG V2017 Version
        /// </summary>
        public const int GDRG2017_Version = 42;

        /// <summary>
        /// G-DRG V2016/18 Version
        /// </summary>
        public const int GDRG2016_18_Version = 43;

        /// <summary>
        /// G-DRG V2017/18 Version
        /// </summary>
        public const int GDRG2017_18_Version = 44;

        /// <summary>
        /// G-DRG V2018 Version
        /// </summary>
        public const int GDRG2018_Version = 45;

        /// <summary>
        /// G-DRG V2017/19 Version
        /// </summary>
        public const int GDRG2017_19_Version = 46;

        /// <summary>
        /// G-DRG V2018/19 Version
        /// </summary>
        public const int GDRG2018_19_Version = 47;

        /// <summary>
        /// G-DRG V2019 Version
        /// </summary>
        public const int GDRG2019_Version = 48;

        /// <summary>
        /// G-DRG V2018/20 Version
        /// </summary>
        public const int GDRG2018_20_Version = 49;

        /// <summary>
        /// G-DRG V2019/20 Version
        /// </summary>
        public const int GDRG2019_20_Version = 50;

        /// <summary>
        /// G-DRG V2020 Version
        /// </summary>
        public const int GDRG2020_Version = 51;

        /// <summary>
        /// G-DRG V2019/21 Version
        /// </summary>
        public const int GDRG2019_21_Version = 52;

        /// <summary>
        /// G-DRG V2020/21 Version
        /// </summary>
        public const int GDRG2020_21_Version = 53;

        /// <summary>
        /// G-DRG V2021 Version
        /// </summary>
        public const int GDRG2021_Version = 54;

        /// <summary>
        /// G-DRG V2020/22 Version
        /// </summary>
        public const int GDRG2020_22_Version = 55;

        /// <summary>
        /// G-DRG V2021/22 Version
        /// </summary>
        public const int GDRG2021_22_Version = 56;

        /// <summary>
        /// G-DRG V2022 Version
        /// </summary>
        public const int GDRG2022_Version = 57;

        /// <summary>
        /// G-DRG V2023 Version
        /// </summary>
        public const int GDRG2023_Version = 58;

        /// <summary>
        /// G-DRG V2024 Version
        /// </summary>
        public const int GDRG2024_Version = 59;

        /// <summary>
        /// G-DRG V2003.
        /// </summary>
        public static string GDRG2003 = "G-DRG V1.0";

        /// <summary>
        /// G-DRG V2003/04
        /// </summary>
        public static string GDRG2003_04 = "G-DRG V2003/04";

        /// <summary>
        /// G-DRG V2004.
        /// </summary>
        public static string GDRG2004 = "G-DRG V2004";

        /// <summary>
        /// G-DRG V2003/05
        /// </summary>
        public static string GDRG2003_05 = "G-DRG V2003/05";

        /// <summary>
        /// G-DRG V2004/05
        /// </summary>
        public static string GDRG2004_05 = "G-DRG V2004/05";

        /// <summary>
        /// G-DRG V2005.
        /// </summary>
        public static string GDRG2005 = "G-DRG V2005";

        /// <summary>
        /// G-DRG V2004/06
        /// </summary>
        public static string GDRG2004_06 = "G-DRG V2004/06";

        /// <summary>
        /// G-DRG V2005/06
        /// </summary>
        public static string GDRG2005_06 = "G-DRG V2005/06";

        /// <summary>
        /// G-DRG V2006.
        /// </summary>
        public static string GDRG2006 = "G-DRG V2006";

        /// <summary>
        /// G-DRG V2005/07
        /// </summary>
        public static string GDRG2005_07 = "G-DRG V2005/07";

        /// <summary>
        /// G-DRG V2006/07
        /// </summary>
        public static string GDRG2006_07 = "G-DRG V2006/07";

        /// <summary>
        /// G-DRG V2007.
        /// </summary>
        public static string GDRG2007 = "G-DRG V2007";

        /// <summary>
        /// G-DRG V2006/08
        /// </summary>
        public static string GDRG2006_08 = "G-DRG V2006/08";

        /// <summary>
        /// G-DRG V2007/08
        /// </summary>
        public static string GDRG2007_08 = "G-DRG V2007/08";

        /// <summary>
        /// G-DRG V2008.
        /// </summary>
        public static string GDRG2008 = "G-DRG V2008";

        /// <summary>
        /// G-DRG V2007/09
        /// </summary>
        public static string GDRG2007_09 = "G-DRG V2007/09";

        /// <summary>
        /// G-DRG V2008/09
        /// </summary>
        public static string GDRG2008_09 = "G-DRG V2008/09";

        /// <summary>
        /// G-DRG V2009.
        /// </summary>
        public static string GDRG2009 = "G-DRG V2009";

        /// <summary>
        /// G-DRG V2008/10
        /// </summary>
        public static string GDRG2008_10 = "G-DRG V2008/10";

        /// <summary>
        /// G-DRG V2009/10
        /// </summary>
        public static string GDRG2009_10 = "G-DRG V2009/10";

        /// <summary>
        /// G-DRG V2010.
        /// </summary>
        public static string GDRG2010 = "G-DRG V2010";

        /// <summary>
        /// G-DRG V2009/11
        /// </summary>
        public static string GDRG2009_11 = "G-DRG V2009/11";

        /// <summary>
        /// G-DRG V2010/11
        /// </summary>
        public static string GDRG2010_11 = "G-DRG V2010/11";

        /// <summary>
        /// G-DRG V2011.
        /// </summary>
        public static string GDRG2011 = "G-DRG V2011";

        /// <summary>
        /// G-DRG V2010/12
        /// </summary>
        public static string GDRG2010_12 = "G-DRG V2010/12";

        /// <summary>
        /// G-DRG V2011/12
        /// </summary>
        public static string GDRG2011_12 = "G-DRG V2011/12";

        /// <summary>
        /// G-DRG V2012.
        /// </summary>
        public static string GDRG2012 = "G-DRG V2012";

        /// <summary>
        /// G-DRG V2011/13
        /// </summary>
        public static string GDRG2011_13 = "G-DRG V2011/13";

        /// <summary>
        /// G-DRG V2012/13
        /// </summary>
        public static string GDRG2012_13 = "G-DRG V2012/13";

        /// <summary>
        /// G-DRG V2013.
        /// </summary>
        public static string GDRG2013 = "G-DRG V2013";

        /// <summary>
        /// G-DRG V2012/14
        /// </summary>
        public static string GDRG2012_14 = "G-DRG V2012/14";

        /// <summary>
        /// G-DRG V2013/14
        /// </summary>
        public static string GDRG2013_14 = "G-DRG V2013/14";

        /// <summary>
        /// G-DRG V2014.
        /// </summary>
        public static string GDRG2014 = "G-DRG V2014";

        /// <summary>
        /// G-DRG V2013/15
        /// </summary>
        public static string GDRG2013_15 = "G-DRG V2013/15";

        /// <summary>
        /// G-DRG V2014/15
        /// </summary>
        public static string GDRG2014_15 = "G-DRG V2014/15";

        /// <summary>
        /// G-DRG V2015.
        /// </summary>
        public static string GDRG2015 = "G-DRG V2015";

        /// <summary>
        /// G-DRG V2014/16
        /// </summary>
        public static string GDRG2014_16 = "G-DRG V2014/16";

        /// <summary>
        /// G-DRG V2015/16
        /// </summary>
        public static string GDRG2015_16 = "G-DRG V2015/16";

        /// <summary>
        /// G-DRG V2016.
        /// </summary>
        public static string GDRG2016 = "G-DRG V2016";

        /// <summary>
        /// G-DRG V2015/17.
        /// </summary>
        public static string GDRG2015_17 = "G-DRG V2015/17";

        /// <summary>
        /// G-DRG V2016/17.
        /// </summary>
        public static string GDRG2016_17 = "G-DRG V2016/17";

        /// <summary>
        /// G-DRG V2017.
        /// </summary>
        public static string GDRG2017 = "G-DRG V2017";

        /// <summary>
        /// G-DRG V2016/18.
        /// </summary>
        public static string GDRG2016_18 = "G-DRG V2016/18";

        /// <summary>
        /// G-DRG V2017/18.
        /// </summary>
        public static string GDRG2017_18 = "G-DRG V2017/18";

        /// <summary>
        /// G-DRG V2018.
        /// </summary>
        public static string GDRG2018 = "G-DRG V2018";

        /// <summary>
        /// G-DRG V2017/19.
        /// </summary>
        public static string GDRG2017_19 = "G-DRG V2017/19";

        /// <summary>
        /// G-DRG V2018/19.
        /// </summary>
        public static string GDRG2018_19 = "G-DRG V2018/19";

        /// <summary>
        /// G-DRG V2019.
        /// </summary>
        public static string GDRG2019 = "G-DRG V2019";

        /// <summary>
        /// G-DRG V2018/20.
        /// </summary>
        public static string GDRG2018_20 = "G-DRG V2018/20";

        /// <summary>
        /// G-DRG V2019/20.
        /// </summary>
        public static string GDRG2019_20 = "G-DRG V2019/20";

        /// <summary>
        /// G-DRG V2020.
        /// </summary>
        public static string GDRG2020 = "G-DRG V2020";

        /// <summary>
        /// G-DRG V2019/21.
        /// </summary>
        public static string GDRG2019_21 = "G-DRG V2019/21";

        /// <summary>
        /// G-DRG V2020/21.
        /// </summary>
        public static string GDRG2020_21 = "G-DRG V2020/21";

        /// <summary>
        /// G-DRG V2021.
        /// </summary>
        public static string GDRG2021 = "G-DRG V2021";

        /// <summary>
        /// G-DRG V2020/22.
        /// </summary>
        public static string GDRG2020_22 = "G-DRG V2020/22";

        /// <summary>
        /// G-DRG V2021/22.
        /// </summary>
        public static string GDRG2021_22 = "G-DRG V2021/22";

        /// <summary>
        /// G-DRG V2022.
        /// </summary>
        public static string GDRG2022 = "G-DRG V2022";

        /// <summary>
        /// G-DRG V2023.
        /// </summary>
        public static string GDRG2023 = "G-DRG V2023";

        /// <summary>
        /// G-DRG V2024.
        /// </summary>
        public static string GDRG2024 = "G-DRG V2024";

        /// <summary>
        /// Highest version number.
        /// </summary>
        public const int MaxVersionNumber = 48;

        /// <summary>
        /// The value ends with a dot, so a resource file name can be appended directly to form a
        /// full embedded resource name.
        /// </summary>
        protected const string ResourceNamespace = "Torrador.His.Framework.De.Resources.Data.";

        /// <summary>
        /// Language - German.
        /// </summary>
        public static string LANGUAGE_DE = "DE";

        /// <summary>
        /// Holds the single shared instance; it stays null until Instance is first read.
        /// </summary>
        private static GDRGVersionManager _instance;

        /// <summary>
        /// The instance is created on first access and reused after that. It is needed only for
        /// ToTargetYear; GetVersionByAdmissionDate is static and can be called without it.
        /// </summary>
        public static GDRGVersionManager Instance => _instance ?? (_instance = new GDRGVersionManager());

        /// <summary>
        /// Only the year of the date is used; month, day, time and DateTimeKind have no effect. The
        /// result is always a pure-year version and never a transition version. For example, 15
        /// March 2017 gives GDRG2017_Version (42). Years before 2003 or after 2024 throw instead of
        /// falling back to a nearby version.
        /// </summary>
        public static int GetVersionByAdmissionDate(DateTime date)
        {
            // Only the calendar year drives the lookup, so every date within one year gives the
            // same version.
            int year = date.Year;
            int ret;
            switch (year)
            {
                case 2003: ret = GDRG2003_Version; break;
                case 2004: ret = GDRG2004_Version; break;
                case 2005: ret = GDRG2005_Version; break;
                case 2006: ret = GDRG2006_Version; break;
                case 2007: ret = GDRG2007_Version; break;
                case 2008: ret = GDRG2008_Version; break;
                case 2009: ret = GDRG2009_Version; break;
                case 2010: ret = GDRG2010_Version; break;
                case 2011: ret = GDRG2011_Version; break;
                case 2012: ret = GDRG2012_Version; break;
                case 2013: ret = GDRG2013_Version; break;
                case 2014: ret = GDRG2014_Version; break;
                case 2015: ret = GDRG2015_Version; break;
                case 2016: ret = GDRG2016_Version; break;
                case 2017: ret = GDRG2017_Version; break;
                case 2018: ret = GDRG2018_Version; break;
                // 2019 resolves through MaxVersionNumber rather than GDRG2019_Version. Both hold
                // 48, so this gives the 2019 version only while MaxVersionNumber stays 48.
                // Changing MaxVersionNumber changes what 2019 admissions resolve to.
                case 2019: ret = MaxVersionNumber; break;
                case 2020: ret = GDRG2020_Version; break;
                case 2021: ret = GDRG2021_Version; break;
                case 2022: ret = GDRG2022_Version; break;
                case 2023: ret = GDRG2023_Version; break;
                case 2024: ret = GDRG2024_Version; break;
                default:
                    // The {0:d} format writes the date in the current culture's short date
                    // pattern, so the message text differs between cultures.
                    throw new ArgumentOutOfRangeException(String.Format("Error in GDRGVersionManager.GetVersionByAdmissionDate(): {0:d} is outside the valid range", date));
            }
            return ret;
        }

        /// <summary>
        /// Maps any version, pure or transition, to the year its catalogue applies to. A transition
        /// version "A/B" maps to its second year, B. For example, GDRG2016_18_Version (43) gives
        /// 2018. For every admission year from 2003 to 2024,
        /// ToTargetYear(GetVersionByAdmissionDate(d)) returns d.Year. Every value from 1 to 59 is
        /// listed, so 0, negatives and values above 59 throw.
        /// </summary>
        public int ToTargetYear(int version)
        {
            switch (version)
            {
                case GDRG2003_Version: return 2003;
                case GDRG2003_04_Version:
                case GDRG2004_Version: return 2004;
                case GDRG2003_05_Version:
                case GDRG2004_05_Version:
                case GDRG2005_Version: return 2005;
                case GDRG2004_06_Version:
                case GDRG2005_06_Version:
                case GDRG2006_Version: return 2006;
                case GDRG2005_07_Version:
                case GDRG2006_07_Version:
                case GDRG2007_Version: return 2007;
                case GDRG2006_08_Version:
                case GDRG2007_08_Version:
                case GDRG2008_Version: return 2008;
                case GDRG2007_09_Version:
                case GDRG2008_09_Version:
                case GDRG2009_Version: return 2009;
                case GDRG2008_10_Version:
                case GDRG2009_10_Version:
                case GDRG2010_Version: return 2010;
                case GDRG2009_11_Version:
                case GDRG2010_11_Version:
                case GDRG2011_Version: return 2011;
                case GDRG2010_12_Version:
                case GDRG2011_12_Version:
                case GDRG2012_Version: return 2012;
                case GDRG2011_13_Version:
                case GDRG2012_13_Version:
                case GDRG2013_Version: return 2013;
                case GDRG2012_14_Version:
                case GDRG2013_14_Version:
                case GDRG2014_Version: return 2014;
                case GDRG2013_15_Version:
                case GDRG2014_15_Version:
                case GDRG2015_Version: return 2015;
                case GDRG2014_16_Version:
                case GDRG2015_16_Version:
                case GDRG2016_Version: return 2016;
                case GDRG2015_17_Version:
                case GDRG2016_17_Version:
                case GDRG2017_Version: return 2017;
                // Order within a group of case labels does not matter, so 2017/18 before 2016/18
                // gives the same result as the numeric order.
                case GDRG2017_18_Version:
                case GDRG2016_18_Version:
                case GDRG2018_Version: return 2018;
                case GDRG2017_19_Version:
                case GDRG2018_19_Version:
                case GDRG2019_Version: return 2019;
                case GDRG2018_20_Version:
                case GDRG2019_20_Version:
                case GDRG2020_Version: return 2020;
                case GDRG2019_21_Version:
                case GDRG2020_21_Version:
                case GDRG2021_Version: return 2021;
                case GDRG2020_22_Version:
                case GDRG2021_22_Version:
                case GDRG2022_Version: return 2022;
                // 2023 and 2024 have no transition versions, so only the pure-year version maps to
                // each of them.
                case GDRG2023_Version: return 2023;
                case GDRG2024_Version: return 2024;
                default: throw new ArgumentOutOfRangeException("Error in GDRGVersionManager.ToTargetYear: Unknown version: " + version);
            }
        }
    }
}
