/*
 * Builds an HTML report that lines up, for one shop and one sale date, the receipt numbers stored
 * with sales transactions against the receipt numbers stored in the e-journal print detail tables,
 * once for ordinary receipts and once for full tax invoices. On the first request, Page_Load reads
 * shopId and date from the query string, opens the connection held in the shared conn field and
 * calls createReceiptNumberTable; Page_Unload closes that connection. createReceiptNumberTable
 * counts the rows on the transaction side and on the print side, then runs a LEFT JOIN driven from
 * whichever side has more rows, so entries missing from the other side still appear with a blank
 * cell. genReceiptNumberTable turns the two joined results into two HTML tables placed in
 * lbResult. Each query method catches its own exceptions, writes the message and stack trace to
 * lbError and returns an empty DataTable, so rendering still goes ahead and shows the no-data row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Text;
using POSMySQL;
using POSMySQL.POSControl;
using MySql.Data.MySqlClient;
/// <summary>
/// Implements IRequiresSessionState so ASP.NET supplies session state, which Page_Load needs to
/// read and write LangID.
/// </summary>
public class EjournalReport_ViewReceiptNumber : System.Web.UI.Page, IRequiresSessionState
{
    #region DeclareconnectionAndparameter

    protected Label lbResult;
    protected Label lbError;
    protected HtmlForm form1;

    protected ASP.GlobalParam ApplicationInstance
    {
        get { return (ASP.GlobalParam)Context.ApplicationInstance; }
    }

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Replaced by db.EstablishConnection in Page_Load; the initializer keeps conn non-null so
    /// Page_Unload can call Close even when Page_Load fails before that assignment.
    /// </summary>
    MySqlConnection conn = new MySqlConnection();
    /// <summary>
    /// EstablishConnection supplies conn, and List runs each SELECT on conn and returns its rows as
    /// a DataTable.
    /// </summary>
    CDBUtil db = new CDBUtil();

    /// <summary>
    /// Background colour written into the header row of both generated tables.
    /// </summary>
    public string columnHeaderColor = "#507093";
    public string summaryColor = "#EBEBEB";

    #endregion

    #region EventHandlers
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no language in the session, 2 is stored, so later requests in the same session
        // reuse it and genReceiptNumberTable picks its Thai no-data text.
        if (Session["LangID"] == null)
        {
            Session["LangID"] = 2;
        }

        try
        {
          
            int lang = Convert.ToInt32(Session["LangID"]);
            // The report is only built from values taken from the query string, so these defaults
            // never reach a query.
            string shopId = "0";
            string date = "0000-01-01";
            // Opened before the postback check, so a connection is opened on every request,
            // postbacks included, and Page_Unload closes it.
            conn = db.EstablishConnection();


            // Postbacks do not rebuild the report; lbResult is only filled on the initial GET.
            if (this.Page.IsPostBack == false)
            {
                // Both parameters are required; if either is absent the page renders without a
                // report and without an error.
                if ((Request.QueryString["shopId"] != null) && (Request.QueryString["date"] != null))
                {
                    shopId = Request.QueryString["shopId"];
                    date = Request.QueryString["date"];
                    int shopIdValue;
                    // shopId is concatenated into the SQL unquoted, so only a value that parses as
                    // an int is passed on, re-serialized from the parsed number; a non-numeric
                    // shopId silently produces no report.
                    if (int.TryParse(shopId, out shopIdValue))
                    {
                        // The date ends up inside single-quoted SQL literals, so it is passed
                        // through MySqlHelper.EscapeString first; lang is an int and is
                        // concatenated as is.
                        createReceiptNumberTable(shopIdValue.ToString(), MySqlHelper.EscapeString(date), lang);
                    }
                }              
              
            }
        }
        catch (Exception err)
        {
            // Exceptions here, including a failed connection, are shown to the user as message
            // plus stack trace in lbError.
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        conn.Close();
    }
    #endregion

   #region LocalMethod
    /// <summary>
    /// Runs the four counting queries, picks a driving side for each report section from their row
    /// counts, then renders both sections; the joined tables passed to genReceiptNumberTable must
    /// expose ReceiptMonth, ReceiptYear, ReceiptID and DocumentTypeHeader, plus ReceiptNumber or
    /// FullTaxInvoiceReceiptNumber respectively.
    /// </summary>
    protected void createReceiptNumberTable(string shopId, string date, int lang)
   {
       try
        {
            DataTable rs;
            DataTable rsFull;

            // Only the Rows.Count of these four results is used below; a failed query yields an
            // empty table and so a count of zero.
            DataTable rsReceiptTran = getReceiptNumberTransaction(shopId, date, lang);
            DataTable rsReceiptPrint = getReceiptNumberEPrint(shopId, date);
            DataTable rsFullTran = getReceiptNumberFullTransaction(shopId, date, lang);
            DataTable rsFullPrint = getReceiptNumberFullEPrint(shopId, date);


            // A LEFT JOIN keeps every row of its left table, so the larger side is placed on the
            // left; for example 10 transactions and 12 print rows select the print-driven query,
            // while equal counts fall to the transaction-driven one.
            if (rsReceiptTran.Rows.Count < rsReceiptPrint.Rows.Count)
            {
                rs = getMainReceiptNumberEPrint(shopId, date, lang);
            }
            else
            {
                rs = getMainReceiptNumberTransaction(shopId, date, lang);
            }
            // Same choice for full tax invoices, comparing invoice rows with full tax print rows.
            if (rsFullTran.Rows.Count < rsFullPrint.Rows.Count)
            {
                rsFull = getMainReceiptNumberFullEPrint(shopId, date, lang);
            }
            else
            {
                rsFull = getMainReceiptNumberFullTransaction(shopId, date, lang);
            }

            // Replaces any earlier content of lbResult with the two generated tables.
            lbResult.Text = genReceiptNumberTable(rs, rsFull, lang).ToString();

        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
   }
    
    /// <summary>
    /// Counting query for ordinary receipts; its filters match getMainReceiptNumberTransaction so
    /// both work on the same set of transactions.
    /// </summary>
    protected DataTable getReceiptNumberTransaction(string shopId, string date, int lang)
   {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT ot.ShopID,ot.SaleDate,ot.TransactionID,ot.ComputerID,ot.DocType,ot.ReceiptYear,ot.ReceiptMonth,ot.ReceiptID,";
            sql += "\r\n dt.DocumentTypeHeader";
            sql += "\r\n FROM ordertransaction AS ot";
            sql +=  "\r\n LEFT JOIN documenttype AS dt ON(ot.DocType=dt.DocumentTypeID" +
                                                    " AND ot.ComputerID=dt.ComputerID" +
                                                    " AND dt.LangID=" + lang +")";
            sql += "\r\n WHERE 1=1";
            // Only transactions with status 2, 5 or 8 and a positive ReceiptID are counted.
            sql += "\r\n AND ot.TransactionStatusID IN(2,5,8)";
            sql += "\r\n AND ot.ReceiptID>0";
            // The >= and <= conditions on the same value bound SaleDate to exactly the requested
            // date.
            sql += "\r\n AND ot.SaleDate >= '" + date + "'";
            sql += "\r\n AND ot.SaleDate <= '" + date + "'";
            sql += "\r\n AND ot.ShopID = " + shopId;
            sql += "\r\n ORDER BY ot.ShopID,ot.SaleDate DESC,dt.DocumentTypeHeader,ot.ReceiptMonth,ot.ReceiptYear,ot.ReceiptID";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
   }
    
    /// <summary>
    /// Counting query for e-journal receipt prints of the shop and date; unlike the transaction
    /// side it applies no status filter.
    /// </summary>
    protected DataTable getReceiptNumberEPrint(string shopId, string date)
    {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT ShopID,SaleDate,TransactionID,ComputerID,ReceiptNumber";
            sql += "\r\n FROM eprintreceipttransactiondetail";
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND SaleDate >= '" + date + "'";
            sql += "\r\n AND SaleDate <= '" + date + "'";
            sql += "\r\n AND ShopID = " + shopId;
            sql += "\r\n ORDER BY ShopID,SaleDate DESC,ReceiptNumber";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
    }
    
    /// <summary>
    /// Counting query for full tax invoices, dated by InvoiceDate rather than SaleDate, with no
    /// status or ReceiptID filter.
    /// </summary>
    protected DataTable getReceiptNumberFullTransaction(string shopId, string date, int lang)
    {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            // The documenttype join uses otf.ComputerID, while the later join to the print detail
            // uses FullTaxInvoiceComputerID.
            sql = "SELECT otf.ShopID,otf.InvoiceDate,otf.FullTaxInvoiceID,otf.FullTaxInvoiceComputerID,otf.DocType,otf.ReceiptMonth,otf.ReceiptYear,otf.ReceiptID,";
            sql += "\r\n dt.DocumentTypeHeader";
            sql += "\r\n FROM ordertransactionfulltaxinvoice AS otf";
            sql += "\r\n LEFT JOIN documenttype AS dt ON(otf.DocType=dt.DocumentTypeID" +
                                                    " AND otf.ComputerID=dt.ComputerID" +
                                                    " AND dt.LangID=" + lang + ")";
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND otf.InvoiceDate >= '" + date + "'";
            sql += "\r\n AND otf.InvoiceDate <= '" + date + "'";
            sql += "\r\n AND otf.ShopID = " + shopId;
            sql += "\r\n ORDER BY otf.ShopID,otf.InvoiceDate DESC,dt.DocumentTypeHeader,otf.ReceiptMonth,otf.ReceiptYear,otf.ReceiptID";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
    }
    
    /// <summary>
    /// Counting query for e-journal full tax invoice prints of the shop and date.
    /// </summary>
    protected DataTable getReceiptNumberFullEPrint(string shopId, string date)
    {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT ShopID,InvoiceDate,FullTaxInvoiceID,FullTaxInvoiceComputerID,FullTaxInvoiceReceiptNumber";
            sql += "\r\n FROM eprintfulltaxinvoicedetail";
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND InvoiceDate >= '" + date + "'";
            sql += "\r\n AND InvoiceDate <= '" + date + "'";
            sql += "\r\n AND ShopID = " + shopId;
            sql += "\r\n ORDER BY ShopID,InvoiceDate DESC,FullTaxInvoiceReceiptNumber";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
    }

    /// <summary>
    /// Transaction-driven result for the receipt section; every qualifying transaction appears, and
    /// ReceiptNumber is DBNull when no print row matches.
    /// </summary>
    protected DataTable getMainReceiptNumberTransaction(string shopId, string date, int lang)
    {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT ot.ShopID,ot.SaleDate,ot.TransactionID,ot.ComputerID,ot.DocType,ot.ReceiptYear,ot.ReceiptMonth,ot.ReceiptID,";
            sql += "\r\n dt.DocumentTypeHeader,e.ReceiptNumber";
            sql += "\r\n FROM ordertransaction AS ot";
            sql +=  "\r\n LEFT JOIN documenttype AS dt ON(ot.DocType=dt.DocumentTypeID" +
                                                    " AND ot.ComputerID=dt.ComputerID" +
                                                    " AND dt.LangID=" + lang +")";
            // A print row matches on TransactionID, ComputerID and ShopID together.
            sql +=  "\r\n LEFT JOIN eprintreceipttransactiondetail AS e ON(ot.TransactionID=e.TransactionID AND ot.ComputerID=e.ComputerID AND ot.ShopID=e.ShopID)";
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND ot.TransactionStatusID IN(2,5,8)";
            sql += "\r\n AND ot.ReceiptID>0";
            sql += "\r\n AND ot.SaleDate >= '" + date + "'";
            sql += "\r\n AND ot.SaleDate <= '" + date + "'";
            sql += "\r\n AND ot.ShopID = " + shopId;
            sql += "\r\n ORDER BY ot.ShopID,ot.SaleDate DESC,dt.DocumentTypeHeader,ot.ReceiptMonth,ot.ReceiptYear,ot.ReceiptID";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
    }  

    /// <summary>
    /// Print-driven result for the receipt section; every print row appears, and the transaction
    /// and document type columns are DBNull when no transaction matches.
    /// </summary>
    protected DataTable getMainReceiptNumberEPrint(string shopId, string date, int lang)
   {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT e.ShopID,e.SaleDate,e.TransactionID,e.ComputerID,e.ReceiptNumber,ot.DocType,ot.ReceiptYear,ot.ReceiptMonth,ot.ReceiptID,";
            sql += "\r\n dt.DocumentTypeHeader";
            sql += "\r\n FROM eprintreceipttransactiondetail AS e";
            sql += "\r\n LEFT JOIN ordertransaction AS ot ON(e.TransactionID=ot.TransactionID AND e.ComputerID=ot.ComputerID AND e.ShopID=ot.ShopID)";
            sql +=  "\r\n LEFT JOIN documenttype AS dt ON(ot.DocType=dt.DocumentTypeID" +
                                                    " AND ot.ComputerID=dt.ComputerID" +
                                                    " AND dt.LangID=" + lang +")";
            // Filters apply to the print table only, so a matched transaction is shown whatever
            // its status or ReceiptID.
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND e.SaleDate >= '" + date + "'";
            sql += "\r\n AND e.SaleDate <= '" + date + "'";
            sql += "\r\n AND e.ShopID = " + shopId;
            // Rows are ordered by the printed receipt number, not by the transaction's document
            // type and receipt id as in the transaction-driven query.
            sql += "\r\n ORDER BY e.ShopID,e.SaleDate DESC,e.ReceiptNumber";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }

        return rs;
   }
   
    /// <summary>
    /// Invoice-driven result for the full tax section; FullTaxInvoiceReceiptNumber is DBNull for
    /// invoices without a matching print row.
    /// </summary>
    protected DataTable getMainReceiptNumberFullTransaction(string shopId, string date, int lang)
    {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT otf.ShopID,otf.InvoiceDate,otf.FullTaxInvoiceID,otf.FullTaxInvoiceComputerID,otf.DocType,otf.ReceiptMonth,otf.ReceiptYear,otf.ReceiptID,";
            sql += "\r\n dt.DocumentTypeHeader,FullTaxInvoiceReceiptNumber";
            sql += "\r\n FROM ordertransactionfulltaxinvoice AS otf";
            sql +=  "\r\n LEFT JOIN documenttype AS dt ON(otf.DocType=dt.DocumentTypeID" +
                                                    " AND otf.ComputerID=dt.ComputerID" +
                                                    " AND dt.LangID=" + lang +")";
            // An invoice matches a print row on FullTaxInvoiceID, FullTaxInvoiceComputerID and
            // ShopID.
            sql +=  "\r\n LEFT JOIN eprintfulltaxinvoicedetail AS e ON(otf.FullTaxInvoiceID=e.FullTaxInvoiceID AND otf.FullTaxInvoiceComputerID=e.FullTaxInvoiceComputerID AND otf.ShopID=e.ShopID)";
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND otf.InvoiceDate >= '" + date + "'";
            sql += "\r\n AND otf.InvoiceDate <= '" + date + "'";
            sql += "\r\n AND otf.ShopID = " + shopId;
            sql += "\r\n ORDER BY otf.ShopID,otf.InvoiceDate DESC,dt.DocumentTypeHeader,otf.ReceiptMonth,otf.ReceiptYear,otf.ReceiptID";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
    }
    
    /// <summary>
    /// Print-driven result for the full tax section; invoice and document type columns are DBNull
    /// when no invoice matches.
    /// </summary>
    protected DataTable getMainReceiptNumberFullEPrint(string shopId, string date, int lang)
    {
        string sql = ""; DataTable rs = new DataTable();
        try
        {
            sql = "SELECT e.ShopID,e.InvoiceDate,e.FullTaxInvoiceID,e.FullTaxInvoiceComputerID,e.FullTaxInvoiceReceiptNumber,otf.DocType,otf.ReceiptMonth,otf.ReceiptYear,otf.ReceiptID,";
            sql += "\r\n dt.DocumentTypeHeader";
            sql += "\r\n FROM eprintfulltaxinvoicedetail AS e";
            sql += "\r\n LEFT JOIN ordertransactionfulltaxinvoice AS otf ON(e.FullTaxInvoiceID=otf.FullTaxInvoiceID AND e.FullTaxInvoiceComputerID=otf.FullTaxInvoiceComputerID AND e.ShopID=otf.ShopID)";
            sql +=  "\r\n LEFT JOIN documenttype AS dt ON(otf.DocType=dt.DocumentTypeID" +
                                                    " AND otf.ComputerID=dt.ComputerID" +
                                                    " AND dt.LangID=" + lang +")";
            sql += "\r\n WHERE 1=1";
            sql += "\r\n AND e.InvoiceDate >= '" + date + "'";
            sql += "\r\n AND e.InvoiceDate <= '" + date + "'";
            sql += "\r\n AND e.ShopID = " + shopId;
            sql += "\r\n ORDER BY e.ShopID,e.InvoiceDate DESC,e.FullTaxInvoiceReceiptNumber";
            rs = db.List(sql, conn);
        }
        catch (Exception err)
        {
            lbError.Text = err.Message + " : " + err.StackTrace;
        }
        return rs;
   }
   
    /// <summary>
    /// Writes two three-column HTML tables into one StringBuilder: row counter, receipt number
    /// built from the transaction or invoice columns, and receipt number from the e-journal, each
    /// section showing a single no-data row when its DataTable is empty.
    /// </summary>
    protected StringBuilder genReceiptNumberTable(DataTable rs, DataTable rsFull, int lang)
    {
        string noRecord = "No data.";
        // Any other language value keeps the English text.
        if (lang == 2) { noRecord = "ไม่มีข้อมูล"; }
        int i = 0;
        StringBuilder r = new StringBuilder();
        //Receipt.
        r.Append("<table class='text' id='tdHistory' cellspacing='0' align='Left' border='1' style='border-collapse:collapse;'>");
        r.Append("<caption>Receipt & E-Journal</caption>");
        r.Append("<tbody>");
        r.Append("<tr class='smallTdHeader' style='min-width:980px;color:White;background-color:" + this.columnHeaderColor + ";font-weight:bold;height: 40px;'>");
        r.Append("<th align='center' style='min-width:60px;'>#</th>"); //'#'
        r.Append("<th align='center' style='min-width:180px;'>" + "Receipt Number<br />(Receipt)" + "</th>"); 
        r.Append("<th align='center' style='min-width:180px;'>" + "Receipt Number<br />(E-Journal)" + "</th>");
        r.Append("</tr>");
        //Load data.
        if (rs.Rows.Count == 0)
        {
            r.Append("<tr style='min-width:980px;height: 23px;'>");
            r.Append("<td colspan='3' align='center'>" + noRecord + "</td>");
            r.Append("</tr>");
        }
        else
        {
            i = 0;
            for (int rowsDetail = 0; rowsDetail < rs.Rows.Count; rowsDetail++)
            {
                // i always equals rowsDetail + 1, giving a 1-based row number.
                i++;
                r.Append("<tr style='min-width:980px;height: 23px;'>");
                r.Append("<td align='center'>" + i + "</td>");
                // DBNull values from an unmatched LEFT JOIN convert to an empty string, so a print
                // row with no matching transaction gets a blank cell instead of a Convert.ToInt32
                // failure.
                if ((rs.Rows[rowsDetail]["ReceiptMonth"].ToString() != "") &&
                    (rs.Rows[rowsDetail]["ReceiptYear"].ToString() != "") &&
                    (rs.Rows[rowsDetail]["ReceiptID"].ToString() != ""))
                {
                    // Header text followed by zero-padded month, year and id; for example month 7,
                    // year 5 and id 45 give the header plus 070005/000045, and a DBNull header
                    // adds nothing.
                    r.Append("<td align='center'>" + rs.Rows[rowsDetail]["DocumentTypeHeader"].ToString() +
                                                     Convert.ToInt32(rs.Rows[rowsDetail]["ReceiptMonth"]).ToString("00") +
                                                     Convert.ToInt32(rs.Rows[rowsDetail]["ReceiptYear"]).ToString("0000") + "/" +
                                                     Convert.ToInt32(rs.Rows[rowsDetail]["ReceiptID"]).ToString("000000") +
                                                     "</td>");
                }
                else
                {
                    r.Append("<td align='center'>" + "&nbsp;" + "</td>");
                }
                // Empty for transactions that no e-journal row matched.
                if (rs.Rows[rowsDetail]["ReceiptNumber"].ToString() != "")
                {
                    r.Append("<td align='center'>" + rs.Rows[rowsDetail]["ReceiptNumber"].ToString() + "</td>");
                }
                else
                {
                    r.Append("<td align='center'>" + "&nbsp;" + "</td>");
                }
                r.Append("</tr>");
            }
        }
        r.Append("</tbody>");
        r.Append("</table>");
        //Full.
        r.Append("<table class='text' id='tdHistory' cellspacing='0' align='Left' border='1' style='border-collapse:collapse;'>");
        r.Append("<caption>Receipt Full Tax & E-Journal Full Tax</caption>");
        r.Append("<tbody>");
        r.Append("<tr class='smallTdHeader' style='min-width:980px;color:White;background-color:" + this.columnHeaderColor + ";font-weight:bold;height: 40px;'>");
        r.Append("<th align='center' style='min-width:60px;'>#</th>"); //'#'
        r.Append("<th align='center' style='min-width:180px;'>" + "Receipt Number<br />(Receipt Full Tax)" + "</th>"); 
        r.Append("<th align='center' style='min-width:180px;'>" + "Receipt Number<br />(E-Journal Full Tax)" + "</th>");
        r.Append("</tr>");
        //Load data.
        if (rsFull.Rows.Count == 0)
        {
            r.Append("<tr style='min-width:980px;height: 23px;'>");
            r.Append("<td colspan='3' align='center'>" + noRecord + "</td>");
            r.Append("</tr>");
        }
        else
        {
            // Numbering restarts at 1 for the full tax table.
            i = 0;
            for (int rowsDetail = 0; rowsDetail < rsFull.Rows.Count; rowsDetail++)
            {
                i++;
                r.Append("<tr style='min-width:980px;height: 23px;'>");
                r.Append("<td align='center'>" + i + "</td>");
                if ((rsFull.Rows[rowsDetail]["ReceiptMonth"].ToString() != "") &&
                    (rsFull.Rows[rowsDetail]["ReceiptYear"].ToString() != "") &&
                    (rsFull.Rows[rowsDetail]["ReceiptID"].ToString() != ""))
                {
                    r.Append("<td align='center'>" + rsFull.Rows[rowsDetail]["DocumentTypeHeader"].ToString() +
                                                     Convert.ToInt32(rsFull.Rows[rowsDetail]["ReceiptMonth"]).ToString("00") +
                                                     Convert.ToInt32(rsFull.Rows[rowsDetail]["ReceiptYear"]).ToString("0000") + "/" +
                                                     Convert.ToInt32(rsFull.Rows[rowsDetail]["ReceiptID"]).ToString("000000") +
                                                     "</td>");
                }
                else
                {
                    r.Append("<td align='center'>" + "&nbsp;" + "</td>");
                }
                // Written without an emptiness check; a DBNull value produces an empty cell.
                r.Append("<td align='center'>" + rsFull.Rows[rowsDetail]["FullTaxInvoiceReceiptNumber"].ToString() + "</td>");
                r.Append("</tr>");
            }
        }
        r.Append("</tbody>");
        r.Append("</table>");

        return r;
   }
   #endregion
}
