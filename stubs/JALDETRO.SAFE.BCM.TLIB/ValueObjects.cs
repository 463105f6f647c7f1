// Replaces the COMN.CustBrCmmInfoSchWS web service and its client library: the value objects of
// its calls, with the members that the screens and the service's searches use.
namespace JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS
{
    /// <summary>The result codes that a search answers with, on each row.</summary>
    public abstract class TransResultVO
    {
        public string transResultCd { get; set; }
        public string transResultMsg { get; set; }
        public string userMsgCd { get; set; }
        public string userMsg { get; set; }
    }

    public class IndiCustListSchCondiVO
    {
        /// <summary>"1" name, "2" customer number, "3" classification name.</summary>
        public string schType { get; set; }
        public string schwd { get; set; }
        /// <summary>"N" leaves out withdrawn customers.</summary>
        public string seceCustIncluYn { get; set; }
    }

    public class CrmCustClsfVO
    {
        public string crmCustCacd { get; set; }
        public string crmCustClsfNm { get; set; }
    }

    public class IndiCustListSchResultVO
    {
        public string name { get; set; }
        public string coNm { get; set; }
        public string deptNm { get; set; }
        public string hp { get; set; }
        public string emailaddr { get; set; }
        public string custType { get; set; }
        public string custCa { get; set; }
        public string indiCustno { get; set; }
        public string corpCustno { get; set; }
        public string cellpAreaNo { get; set; }
        public string hpano { get; set; }
        public string cellpSvcno { get; set; }
        public string posNm { get; set; }
        public CrmCustClsfVO[] crmCustClsfVO { get; set; }
        public string ssno { get; set; }
        public string memLoginId { get; set; }
        public string birthdayDt { get; set; }
        public string genderTpcd { get; set; }
        public string natforTpcd { get; set; }
        public string identirCertFinishYn { get; set; }
        public string memSeceDt { get; set; }
        public string nomemSeceDt { get; set; }
        public string workplcTelAreaNo { get; set; }
        public string workplcTelano { get; set; }
        public string workplcTelSvcNo { get; set; }
        public string workplcTelXchgNo { get; set; }
        public string faxTelAreaNo { get; set; }
        public string faxTelano { get; set; }
        public string faxTelSvcNo { get; set; }
    }

    public class UserListSchCondiVO
    {
        public string schwd { get; set; }
        /// <summary>"0" user name, "1" user ID, "2" corporate name, "3" real-name number, "4" account number.</summary>
        public string schcondi { get; set; }
        /// <summary>
        /// 0 leaves the corporate customer number out of the user search; any other value must
        /// equal the row's corpCustno text.
        /// </summary>
        public long corpCustno { get; set; }
        public string userRoleTpcd { get; set; }
        public string userTpcd { get; set; }
        public string userYn { get; set; }
    }

    public class UserListSchResultVO
    {
        public string userNm { get; set; }
        public string userId { get; set; }
        public string corpCustno { get; set; }
        public string corpNm { get; set; }
        public string rnmNo { get; set; }
        public string acno { get; set; }
        public string userTpcd { get; set; }
        public string userRoleTpcd { get; set; }
        public string userYn { get; set; }
        public string identirCertFinishYn { get; set; }
    }

    public class DeptListSchCondiVO
    {
        /// <summary>A LIKE pattern on the team or part name.</summary>
        public string schwd { get; set; }
    }

    public class DeptListSchResultVO
    {
        public string teamNo { get; set; }
        public string teamNm { get; set; }
        public string sectNo { get; set; }
        public string sectNm { get; set; }
    }

    public class StaffListSchCondiUbCustBrVO
    {
        /// <summary>"1" employee number, "2" name, "3" team or part number, "4" team or part name, "5" team name.</summary>
        public string schTpcd { get; set; }
        public long empno { get; set; }
        public string empNm { get; set; }
        public string deptno { get; set; }
        public string deptNm { get; set; }
        /// <summary>
        /// 0 leaves the duty code out of the staff search; any other value must equal the row's
        /// jaldetroDutiesTpcd text.
        /// </summary>
        public int jaldetroDutiesTpcd { get; set; }
    }

    public class StaffListSchResultUbCustBrVO : TransResultVO
    {
        public string empno { get; set; }
        public string empNm { get; set; }
        public string teamNm { get; set; }
        public string sectNm { get; set; }
        public string teamNo { get; set; }
        public string sectNo { get; set; }
        public string jaldetroDutiesTpcd { get; set; }
        public string jaldetroDutiesTpcdNm { get; set; }
        public string indiCustno { get; set; }
        public string userRegiSeq { get; set; }
        public string posNm { get; set; }
    }

    public class AcIdfiNoSchCondiVO
    {
        /// <summary>"1" account id number and sequence, "2" account name.</summary>
        public string schCondiTpcd { get; set; }
        /// <summary>
        /// This is a long, so the account-id search compares its decimal text with the row's string
        /// acopno. For example, 0 matches only a row whose acopno is "0".
        /// </summary>
        public long acopno { get; set; }
        public string acopseq { get; set; }
        public string acNm { get; set; }
    }

    public class AcIdfiListSchResultVO : TransResultVO
    {
        public string acopno { get; set; }
        public string acopseq { get; set; }
        public string acNm { get; set; }
    }

    public class AcListSchCondiVO
    {
        /// <summary>
        /// retrieveAcList does not read this field; it applies every non-empty pattern of the
        /// fields below together.
        /// </summary>
        public string schCondiTpcd { get; set; }
        public string acopno { get; set; }
        public string acopseq { get; set; }
        public string accacd { get; set; }
        public string acNm { get; set; }
    }

    public class AcListSchResultVO
    {
        public string acopno { get; set; }
        public string acopseq { get; set; }
        public string accacd { get; set; }
        public string acNm { get; set; }
    }

    public class UserCustListSchCondiVO
    {
        public string schwd { get; set; }
        /// <summary>"0" name, "1" user ID.</summary>
        public string schcondi { get; set; }
    }

    public class UserCustListSchResultVO
    {
        public string name { get; set; }
        public string userId { get; set; }
        public string identirCertFinishYn { get; set; }
    }
}
