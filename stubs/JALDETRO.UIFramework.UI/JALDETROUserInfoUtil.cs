// Stands in for the UI framework that loads the module: the signed-in user (a sign-in stand-in).
// By default an in-house manager; each value can be set by an environment variable, which the
// README names.
using System;
using JALDETRO.UIFramework.UI;

namespace JALDETRO.UIFramework
{
    public static class JALDETROUserInfoUtil
    {
        private static string Get(string name, string defaultValue)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The user type code: "1" in-house.</summary>
        public static string GetUserTpcd(TaskView view)
        {
            return Get("JALDETRO_USER_TPCD", "1");
        }

        /// <summary>"Y" when the user may use manager functions.</summary>
        public static string GetMngrUseYn(TaskView view)
        {
            return Get("JALDETRO_MNGR_USE_YN", "Y");
        }

        /// <summary>The user's corporate customer number.</summary>
        public static long GetCorpCustno(TaskView view)
        {
            return long.Parse(Get("JALDETRO_CORP_CUSTNO", "0"));
        }

        /// <summary>The user's customer name.</summary>
        public static string GetCustNm(TaskView view)
        {
            return Get("JALDETRO_CUST_NM", "홍길동");
        }
    }
}
