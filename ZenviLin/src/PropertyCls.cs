/*
 * Carries values from forms to data-access methods as one object, so a single type serves every
 * stored-procedure call. It only holds values: each method reads just the properties its procedure
 * takes and ignores the rest. Nothing here checks the values or links one property to another.
 */
using System;

namespace RenlaVelPal
{
    /// <summary>
    /// Values a form hands to SelectFromMasterList; each method reads the ones its procedure takes.
    /// </summary>
    public class PropertyCls
    {
        /// <summary>
        /// String properties default to null, so any that a caller leaves unset are still null when
        /// a method reads them.
        /// </summary>
        public string ACCOUNTCODE { get; set; }
        public string ACCOUNTCODES { get; set; }
        public string ACCOUNTTYPE { get; set; }
        public string ACTGROUPCODE { get; set; }
        public string ACTIVEYN { get; set; }
        public string BACKUPTYPE { get; set; }
        public string BILLNO { get; set; }
        public string BILLNO2 { get; set; }
        public string CFGVARNAME { get; set; }
        public string DEPTCODE { get; set; }
        public string ELDDAYS { get; set; }
        public string FY { get; set; }
        public string HSNCODE { get; set; }
        public string ITEMCODE { get; set; }
        public string ITEMGROUP { get; set; }
        public string MAINITEMGROUPID { get; set; }
        public string MENUNAME { get; set; }
        public string PASSEDFROM { get; set; }
        public string PATH { get; set; }
        public string RECEIPTNO { get; set; }
        public string SEARCHCOLUMN { get; set; }
        public string SEARCHKEY { get; set; }
        public string SEARCHSTRING { get; set; }
        public string SEARCHSTRING1 { get; set; }
        public string SEARCHSTRING2 { get; set; }
        public string SELECTALLYN { get; set; }
        public string SHOPNO { get; set; }
        public string STATECODE { get; set; }
        public string SUBACTGROUPID { get; set; }
        public string TRANSFERNO { get; set; }
        public string TTYPE { get; set; }
        public string USERID { get; set; }
        public string VOUCHERNO { get; set; }
        /// <summary>
        /// Int properties default to 0, so an unset count, type or TOPN cannot be told apart from
        /// an explicit 0.
        /// </summary>
        public int BILLCOUNT { get; set; }
        public int CREDITTYPE { get; set; }
        public int DAYNO { get; set; }
        public int PYMTTYPE { get; set; }
        public int QTY { get; set; }
        public int REPORTTYPE { get; set; }
        public int TOPN { get; set; }
        /// <summary>
        /// Decimal properties likewise default to 0.
        /// </summary>
        public decimal MAXLIMIT { get; set; }
        public decimal PURCHRATE { get; set; }
        public decimal SALE_AGAINST_FORM_C { get; set; }
        /// <summary>
        /// Date properties default to DateTime.MinValue, which is 1 January of year 1, when they
        /// are not set.
        /// </summary>
        public DateTime TRANSDATE { get; set; }
        public DateTime XDT1 { get; set; }
        public DateTime XDT2 { get; set; }
    }
}
