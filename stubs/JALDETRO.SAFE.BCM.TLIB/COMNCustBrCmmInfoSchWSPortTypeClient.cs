// Replaces the COMN.CustBrCmmInfoSchWS web service and its client library: the client answers
// each call in-process by searching the data file CustBrCmmInfoSchWS.json embedded here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using JALDETRO.UIFramework.DataModel;
using JALDETRO.UIFramework.Multilingual.Properties;

namespace JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS
{
    /// <summary>The rows of the data file, read anew for each call.</summary>
    internal class CustBrCmmInfoData
    {
        public IndiCustListSchResultVO[] indiCusts { get; set; }
        public UserListSchResultVO[] users { get; set; }
        public DeptListSchResultVO[] depts { get; set; }
        public StaffListSchResultUbCustBrVO[] staff { get; set; }
        public AcIdfiListSchResultVO[] acIdfis { get; set; }
        public AcListSchResultVO[] accounts { get; set; }
        public Dictionary<string, List<CommonCodeT>> commonCodes { get; set; }

        public static CustBrCmmInfoData Load()
        {
            // Each call reads and deserializes the embedded file again, so nothing is cached and
            // every search gets fresh row objects. If no resource has this name, the stream is
            // null and JsonSerializer throws ArgumentNullException instead of giving an empty
            // answer.
            using (Stream stream = typeof(CustBrCmmInfoData).Assembly.GetManifestResourceStream("CustBrCmmInfoSchWS.json"))
            {
                return JsonSerializer.Deserialize<CustBrCmmInfoData>(stream);
            }
        }
    }

    public class COMNCustBrCmmInfoSchWSPortTypeClient : IDisposable
    {
        private static bool Contains(string value, string part)
        {
            return value != null && value.Contains(part);
        }

        /// <summary>SQL LIKE, where % stands for any run of characters.</summary>
        private static bool Like(string value, string pattern)
        {
            return value != null
                   && Regex.IsMatch(value, "^" + string.Join(".*", pattern.Split('%').Select(Regex.Escape)) + "$", RegexOptions.Singleline);
        }

        private static bool LikeWhenSet(string value, string pattern)
        {
            return string.IsNullOrEmpty(pattern) || Like(value, pattern);
        }

        /// <summary>
        /// Marks the found rows as read (COMM9003); when none is found, the answer is one row with
        /// the no-data message (COMM9002), as the screens read row 0 of every answer.
        /// </summary>
        private static T[] Answer<T>(T[] found) where T : TransResultVO, new()
        {
            // Only the staff and account-id searches pass through here. The other searches return
            // an empty array when nothing matches, and their rows carry no result codes.
            if (found.Length == 0)
                found = new[] { new T { userMsgCd = "COMM9002", userMsg = Resources.COMM9002 } };
            else
                foreach (T row in found)
                {
                    row.userMsgCd = "COMM9003";
                    row.userMsg = "정상적으로 조회되었습니다.";
                }
            foreach (T row in found)
            {
                row.transResultCd = "00";
                row.transResultMsg = "정상처리되었습니다.";
            }
            return found;
        }

        public IndiCustListSchResultVO[] retrieveIndiCustList(IndiCustListSchCondiVO condi)
        {
            return CustBrCmmInfoData.Load().indiCusts
                .Where(c => condi.seceCustIncluYn != "N" || (string.IsNullOrEmpty(c.memSeceDt) && string.IsNullOrEmpty(c.nomemSeceDt)))
                .Where(c => (condi.schType == "1" && Contains(c.name, condi.schwd))
                            || (condi.schType == "2" && c.indiCustno == condi.schwd)
                            || (condi.schType == "3" && c.crmCustClsfVO != null
                                && c.crmCustClsfVO.Any(clsf => clsf.crmCustClsfNm.StartsWith(condi.schwd))))
                .ToArray();
        }

        public UserListSchResultVO[] retrieveUserList(UserListSchCondiVO condi)
        {
            Func<UserListSchResultVO, string>[] fields = { u => u.userNm, u => u.userId, u => u.corpNm, u => u.rnmNo, u => u.acno };
            // schcondi picks the compared field by index, "0" to "4". A value such as "5" throws
            // IndexOutOfRangeException, and a non-numeric or null value throws from int.Parse,
            // before any row is read.
            Func<UserListSchResultVO, string> field = fields[int.Parse(condi.schcondi)];
            return CustBrCmmInfoData.Load().users
                .Where(u => Contains(field(u), condi.schwd)
                            && (condi.corpCustno == 0 || u.corpCustno == condi.corpCustno.ToString())
                            && (string.IsNullOrEmpty(condi.userTpcd) || condi.userTpcd == "0" || u.userTpcd == condi.userTpcd)
                            && (string.IsNullOrEmpty(condi.userRoleTpcd) || u.userRoleTpcd == condi.userRoleTpcd)
                            && (string.IsNullOrEmpty(condi.userYn) || u.userYn == condi.userYn))
                .ToArray();
        }

        public DeptListSchResultVO[] retrieveDeptList(DeptListSchCondiVO condi)
        {
            return CustBrCmmInfoData.Load().depts
                .Where(d => Like(d.teamNm, condi.schwd) || Like(d.sectNm, condi.schwd))
                .OrderBy(d => d.teamNo, StringComparer.Ordinal)
                .ThenBy(d => d.sectNo, StringComparer.Ordinal)
                .ToArray();
        }

        public StaffListSchResultUbCustBrVO[] retrieveStaffListSchUbCustBr(StaffListSchCondiUbCustBrVO condi)
        {
            return Answer(CustBrCmmInfoData.Load().staff
                .Where(s => condi.jaldetroDutiesTpcd == 0 || s.jaldetroDutiesTpcd == condi.jaldetroDutiesTpcd.ToString())
                .Where(s => (condi.schTpcd == "1" && s.empno == condi.empno.ToString())
                            || (condi.schTpcd == "2" && Contains(s.empNm, condi.empNm))
                            || (condi.schTpcd == "3" && (s.teamNo == condi.deptno || s.sectNo == condi.deptno))
                            || (condi.schTpcd == "4" && (Contains(s.teamNm, condi.deptNm) || Contains(s.sectNm, condi.deptNm)))
                            || (condi.schTpcd == "5" && s.teamNm == condi.deptNm))
                .ToArray());
        }

        public AcIdfiListSchResultVO[] retrieveAcIdfiList(AcIdfiNoSchCondiVO condi)
        {
            return Answer(CustBrCmmInfoData.Load().acIdfis
                .Where(a => (condi.schCondiTpcd == "1" && a.acopno == condi.acopno.ToString()
                             && (string.IsNullOrEmpty(condi.acopseq) || a.acopseq == condi.acopseq))
                            || (condi.schCondiTpcd == "2" && Contains(a.acNm, condi.acNm)))
                .ToArray());
        }

        public AcListSchResultVO[] retrieveAcList(AcListSchCondiVO condi)
        {
            return CustBrCmmInfoData.Load().accounts
                .Where(a => LikeWhenSet(a.acopno, condi.acopno) && LikeWhenSet(a.acopseq, condi.acopseq)
                            && LikeWhenSet(a.accacd, condi.accacd) && LikeWhenSet(a.acNm, condi.acNm))
                .ToArray();
        }

        /// <summary>The individual customers as users: "0" by name, "1" by user ID (login id).</summary>
        public UserCustListSchResultVO[] retrieveIndiCust(UserCustListSchCondiVO condi)
        {
            return CustBrCmmInfoData.Load().indiCusts
                .Where(c => (condi.schcondi == "0" && Contains(c.name, condi.schwd))
                            || (condi.schcondi == "1" && Contains(c.memLoginId, condi.schwd)))
                .Select(c => new UserCustListSchResultVO { name = c.name, userId = c.memLoginId, identirCertFinishYn = c.identirCertFinishYn })
                .ToArray();
        }

        /// <summary>
        /// Empty, because the stub holds no connection or other resource to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace JALDETRO.SAFE.BCM.TLIB
{
    /// <summary>The client that the framework's extended proxy returns.</summary>
    public class COMNCustBrCmmInfoSchWSPortTypeClient_Extended : COMN.CustBrCmmInfoSchWS.COMNCustBrCmmInfoSchWSPortTypeClient
    {
    }
}
