namespace RenlaVel {
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Net.Mail;
    using RenlaVelPal ;
    using ZenviLin ;
    using Microsoft.Win32;
    public partial class MainMenu : Form {
        private string v_SqlQuery = string.Empty;
        private string v_FrmBackColor = string.Empty;
        private string v_ColorName = string.Empty;
        private int vcount = 0;
        PropertyCls Property = new PropertyCls();
        SqlTransaction Tran = null;
        DataSet ds = new DataSet();
        ZenviLin.MenuAndRight objmenu = new ZenviLin.MenuAndRight();
        private SqlCommand cmd = new SqlCommand();
        SqlHelp ObjSqlHelp = new SqlHelp();
        SqlConnection Conn = new SqlConnection();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        Form frmload = new Form();

        public MainMenu() {
            // The connection string is taken from the global setting when the form is constructed,
            // before the designer builds the controls.
            Conn.ConnectionString = MyGlobals.G_ConnectionString;
            InitializeComponent();
        }

        private void MainMenu_Load(object sender , EventArgs e) {
            DateTime pLASTRUNDATE = MyGlobals.G_LASTRUNDATE;
            this.Text = MyGlobals.G_FIRMNAME + " - " + MyGlobals.G_USERNAME;
            // The 80 spaces push the version text toward the right of the title bar.
            this.Text = this.Text + "".PadRight(80, ' ') + "Ver " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            tssUserId.Text = "Welcome - " + MyGlobals.G_USERNAME;
            tssFirmName.Text = MyGlobals.G_FIRMNAME;
            // Both financial-year bounds must convert to dates, or Load throws before the menus
            // are built.
            tssFinancialYear.Text = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).ToString("dd.MMM.yyyy");
            tssFinancialYear.Text = tssFinancialYear.Text + " - " + Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO).ToString("dd.MMM.yyyy");
            tssVersion.Text = "Ver " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            bindmainmenu();
            backgroundWorker1.RunWorkerAsync();
            // The licence registration and check run only when G_READONLY is set.
            if (MyGlobals.G_READONLY) {
                DialogResult dlg = DialogResult.None;
                DataTable dt = new DataTable();
                // MAX returns one row even for an empty ledger, and that row then holds NULL in
                // maxdate, which leaves the last run date as it is.
                dt = ObjSqlHelp.U_ExecuteQueryDataTable("SELECT max(transdate)maxdate from accountledger");
                if (dt.Rows.Count > 0 && dt.Rows[0]["maxdate"] != DBNull.Value)
                    pLASTRUNDATE = Convert.ToDateTime(dt.Rows[0]["maxdate"].ToString());

                bool flg = false;
                string qry = "";
                SqlDataAdapter adp = new SqlDataAdapter();
                flg = Utility.isConnectionAvailable();

                if (flg) {
                    SqlConnection plesk = new SqlConnection("Data Source=licensing.example,1533;Initial Catalog=Melsarel_Melsarel;User Id=YOUR_USER_ID; Password=YOUR_PASSWORD;");
                    try {
                        dt.Clear();
                        adp = new SqlDataAdapter("Select * from clientmaster where gstin=@gstin", plesk);
                        adp.SelectCommand.Parameters.AddWithValue("@gstin", MyGlobals.G_GSTIN);
                        adp.Fill(dt);
                        if (dt.Rows.Count == 0) {
                            qry = "INSERT INTO ClientMaster(GSTIN,AccountName,City,LastTransactedDate,DueDate,Lockedyn,Version,Hits,Lupdate,Address1,Address2,Address3,StateCode,Phoneno,EmailID,StartDate,UserID)";
                            qry = qry + "Values(@gstin,@accountname,@city,@lasttransacteddate,@duedate,'N',@version,1,@lupdate,@address1,@address2,@address3,@statecode,@phoneno,@emailid,@startdate,@userid)";
                            adp = new SqlDataAdapter(qry, plesk);
                            adp.SelectCommand.Parameters.AddWithValue("@gstin", MyGlobals.G_GSTIN);
                            adp.SelectCommand.Parameters.AddWithValue("@accountname", MyGlobals.G_FIRMNAME);
                            adp.SelectCommand.Parameters.AddWithValue("@city", MyGlobals.G_CITY.Trim().Length != 0 ? (object)MyGlobals.G_CITY.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@lasttransacteddate", System.DateTime.Today.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                            // The due date is tomorrow, unless tomorrow is a Sunday, in which case
                            // it is the day after. For example, on a Saturday it gives Monday.
                            adp.SelectCommand.Parameters.AddWithValue("@duedate", (System.DateTime.Today.AddDays(1).DayOfWeek.ToString() != "Sunday" ? (System.DateTime.Today.Date.AddDays(1)).ToString("yyyy-MM-dd hh:mm:ss tt") : (System.DateTime.Today.Date.AddDays(2)).ToString("yyyy-MM-dd hh:mm:ss tt")));
                            adp.SelectCommand.Parameters.AddWithValue("@version", Convert.ToString(GlobalClass.g_CurrentVersion));
                            adp.SelectCommand.Parameters.AddWithValue("@lupdate", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                            adp.SelectCommand.Parameters.AddWithValue("@address1", MyGlobals.G_ADDRESS1.Trim().Length != 0 ? (object)MyGlobals.G_ADDRESS1.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@address2", MyGlobals.G_ADDRESS2.Trim().Length != 0 ? (object)MyGlobals.G_ADDRESS2.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@address3", MyGlobals.G_ADDRESS3.Trim().Length != 0 ? (object)MyGlobals.G_ADDRESS3.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@statecode", MyGlobals.G_STATECODE.Trim().Length != 0 ? (object)MyGlobals.G_STATECODE.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@phoneno", MyGlobals.G_PHONENO.Trim().Length != 0 ? (object)MyGlobals.G_PHONENO.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@emailid", MyGlobals.G_EMAILID.Trim().Length != 0 ? (object)MyGlobals.G_EMAILID.ToString() : DBNull.Value);
                            adp.SelectCommand.Parameters.AddWithValue("@startdate", System.DateTime.Today.ToString("dd-MMM-yyyy"));
                            adp.SelectCommand.Parameters.AddWithValue("@userid", MyGlobals.G_USERID);
                            adp.Fill(dt);
                        } else {
                            // The local last-run date is clamped to the max run date, and the
                            // clamped value is written both to the registry and to the server row.
                            if (MyGlobals.G_LASTRUNDATE > MyGlobals.G_MAXRUNDATE) {
                                MyGlobals.G_LASTRUNDATE = MyGlobals.G_MAXRUNDATE;
                                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                                registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                                registryKey.SetValue("LastRunDate", MyGlobals.G_LASTRUNDATE.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                                registryKey.Close();
                                qry = "update clientmaster set LastRunDate=@lastrundate where gstin=@gstin";
                                adp = new SqlDataAdapter(qry, plesk);
                                adp.SelectCommand.Parameters.AddWithValue("@lastrundate", MyGlobals.G_LASTRUNDATE.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                                adp.SelectCommand.Parameters.AddWithValue("@gstin", MyGlobals.G_GSTIN);
                                adp.Fill(dt);
                            }
                        }
                        // Only a returned row whose duedate is on or after MaxRunDate extends the
                        // local MaxRunDate and records the hit.
                        if (dt.Rows.Count > 0 && Convert.ToDateTime(dt.Rows[0]["duedate"].ToString()) >= MyGlobals.G_MAXRUNDATE) {
                            DateTime xduedate = Convert.ToDateTime(dt.Rows[0]["duedate"].ToString());

                            // MaxRunDate and the server update are written only when the registry
                            // key already exists.
                            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                            if (registryKey != null) {
                                registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                                registryKey.SetValue("MaxRunDate", xduedate.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));

                                qry = "Update clientmaster set hits=isnull(hits,0)+1";
                                qry += ",version=@version";
                                // Phone and e-mail are sent to the server only when the server
                                // field is blank and a local value exists. Existing server values
                                // are never overwritten here.
                                if (dt.Rows[0]["phoneno"].ToString().Trim().Length == 0 && MyGlobals.G_PHONENO.Trim().Length != 0)
                                    qry = qry + ",phoneno=@phoneno";
                                if (dt.Rows[0]["emailid"].ToString().Trim().Length == 0 && MyGlobals.G_EMAILID.Trim().Length != 0)
                                    qry = qry + ",emailid=@emailid";
                                qry = qry + ",LastTransactedDate=@lasttransacteddate ";
                                qry = qry + ",lupdate=@lupdate ";
                                qry = qry + "where gstin=@gstin";
                                // Rows marked as locked are left unchanged.
                                qry += " and lockedyn='N'";
                                adp = new SqlDataAdapter(qry, plesk);
                                adp.SelectCommand.Parameters.AddWithValue("@version", Convert.ToString(GlobalClass.g_CurrentVersion));
                                adp.SelectCommand.Parameters.AddWithValue("@phoneno", MyGlobals.G_PHONENO.Trim());
                                adp.SelectCommand.Parameters.AddWithValue("@emailid", MyGlobals.G_EMAILID.Trim());
                                // This uses the latest ledger transaction date read above, not the
                                // registry last-run date.
                                adp.SelectCommand.Parameters.AddWithValue("@lasttransacteddate", pLASTRUNDATE.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                adp.SelectCommand.Parameters.AddWithValue("@lupdate", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                adp.SelectCommand.Parameters.AddWithValue("@gstin", MyGlobals.G_GSTIN);
                                adp.Fill(dt);
                            }
                            if (registryKey != null) registryKey.Close();
                        }
                    } catch(Exception ex) {
                        MessageBox.Show(ex.Message);
                    }
                } else {
                    // Without a connection, the form still opens after this message.
                    MessageBox.Show("Please make internet connection ready to get the application access." , "net connection is not proper/accessible" , MessageBoxButtons.OK , MessageBoxIcon.Information);
                }
            }
        }

        private void timer1_Tick(object sender , EventArgs e) {
            try {
            } catch(Exception) { }
        }

        private void MainMenu_KeyDown(object sender , KeyEventArgs e) {
            if(e.KeyCode == Keys.F1) {
            } else if(e.KeyCode == Keys.Escape) {
                DialogResult dlg = DialogResult.None;
                dlg = MessageBox.Show("Exit Application ?" , "Confirm" , MessageBoxButtons.YesNo , MessageBoxIcon.Question);
                if(dlg == DialogResult.Yes) {
                    // Escape asks for confirmation before exiting, even when a child form has
                    // focus, because KeyPreview routes keys here first.
                    System.Windows.Forms.Application.Exit();
                }
            }
        }

        /// <summary>
        /// Closing the main window ends the whole application, including any open child forms.
        /// </summary>
        private void MainMenu_FormClosed(object sender , FormClosedEventArgs e) {
            System.Windows.Forms.Application.Exit();
        }

        private void bindmainmenu() {
            menuStrip.ForeColor = System.Drawing.Color.Black;
            DataSet ds1;
            DataSet ds = new DataSet();
            ds = objmenu.MENU_POPULATE_MAINMENU_ADMIN();
            int @count, i;
            // The ADMIN user gets every top-level menu. Other users get only the menus for which
            // GetSubMenu returns rows for that user.
            if(MyGlobals.G_USERID.ToUpper() == "ADMIN") {
                if(ds.Tables[0].Rows.Count > 0) {
                    count = ds.Tables[0].Rows.Count;
                    for(i = 0; i < count; i++) {
                        menuStrip.Items.Add(ds.Tables[0].Rows[i]["MenuText"].ToString(), null, MainMenu_OnClick);
                    }
                }
            } else {
                for(i = 0; i < ds.Tables[0].Rows.Count; i++) {
                    Property.MENUNAME = ds.Tables[0].Rows[i][0].ToString();
                    Property.USERID = MyGlobals.G_USERID;
                    ds1 = objmenu.GetSubMenu(Property);
                    if(Utility.ValidateDataSet(ds1)) {
                        menuStrip.Items.Add(ds.Tables[0].Rows[i]["MenuText"].ToString(), null, MainMenu_OnClick);
                    }
                }

                // After the loop, i equals the row count, so the last top-level row is always
                // appended whatever the user's rights.
                menuStrip.Items.Add(ds.Tables[0].Rows[i - 1]["MenuText"].ToString(), null, MainMenu_OnClick);
            }
        }

        private void MainMenu_OnClick(object sender , System.EventArgs e) {
            ContextMenuStrip cntxmenu = new ContextMenuStrip();
            DataSet m_ds = new DataSet();

            // The item's text, including any '&' mnemonic, is the key used to look up the child
            // menus.
            Property.MENUNAME = sender.ToString();  //this is the value got at the time of the click
            Property.USERID = MyGlobals.G_USERID;

            // The comparison includes the '&' mnemonic marker of the menu text.
            if(sender.ToString().ToUpper() == "&LOGOUT") {
                DialogResult dlgres = DialogResult.None;
                dlgres = MessageBox.Show(" LogOut ?" , "Confirm" , MessageBoxButtons.YesNo , MessageBoxIcon.Question);
                if(dlgres == DialogResult.Yes) {
                    System.Windows.Forms.Application.Exit();
                }
            } else {
                if(MyGlobals.G_USERID.ToUpper() == "ADMIN") {
                    m_ds = objmenu.MENU_POPULATE_SUBMENU_ADMIN(Property);
                    if(m_ds.Tables[0].Rows.Count > 0) {
                        int count = m_ds.Tables[0].Rows.Count, i;
                        for(i = 0; i < count; i++) {
                            cntxmenu.Items.Add(m_ds.Tables[0].Rows[i]["MenuText"].ToString(), null, SelectedChildMenu_OnClick);
                        }
                        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                        // The drop-down is rebuilt from the database on every click of the
                        // top-level item.
                        menuItem.DropDown = cntxmenu;
                    }
                } else {
                    m_ds = objmenu.GetSubMenu(Property);
                    if(m_ds.Tables[0].Rows.Count > 0) {
                        int count = m_ds.Tables[0].Rows.Count, i;
                        for(i = 0; i < count; i++) {
                            cntxmenu.Items.Add(m_ds.Tables[0].Rows[i]["MenuText"].ToString(), null, SelectedChildMenu_OnClick);
                        }
                        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                        menuItem.DropDown = cntxmenu;
                    }
                }
            }
        }

        private void SelectedChildMenu_OnClick(object sender , EventArgs e) { // Store the Field in the DataSet
            try {
                string formname;
                DataSet m_ds = new DataSet();
                Property.MENUNAME = sender.ToString();  //this is the value got at the time of the click            
                m_ds = objmenu.OpenForm(Property);
                if(m_ds.Tables[0].Rows.Count > 0) {
                    formname = m_ds.Tables[0].Rows[0]["FORMNAME"].ToString();
                    if(formname != "") {
                        // These names are pseudo entries handled here rather than real form types.
                        if(formname == "RenlaVel.Close") {
                            DialogResult dlgres = DialogResult.None;
                            dlgres = MessageBox.Show("Exit Application ?" , "Confirm" , MessageBoxButtons.YesNo , MessageBoxIcon.Question);
                            if(dlgres == DialogResult.Yes) {
                                System.Windows.Forms.Application.Exit();
                            }
                        } else if(formname == "RenlaVel.UserManual") {
                            // The help file path is rooted at the current drive.
                            Help.ShowHelp(this , "\\RenlaVel\\NanoStar_UserManual.chm" , System.Windows.Forms.HelpNavigator.Index);
                        } else {
                            // A new instance is created on each selection, so repeated clicks open
                            // several copies of the same form.
                            frmload = (Form)dynamicload(formname);
                            if(frmload != null) frmload.Show();
                        }
                    }
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private object dynamicload(string formname) {
            object classobj = null;
            try {
                // The name must be a namespace-qualified type in this assembly. An unknown name
                // returns null, and nothing is shown.
                System.Type typ = System.Reflection.Assembly.GetExecutingAssembly().GetType(formname);
                if(typ != null) {
                    // The type needs a public parameterless constructor. Any other type throws,
                    // and the error is shown in a message box.
                    classobj = Activator.CreateInstance(typ);
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message.ToString());
            }
            return classobj;
        }

        /// <summary>
        /// This is static and runs on the background worker thread, so it must not touch controls.
        /// Every exception is swallowed, so a failure leaves no trace on screen.
        /// </summary>
        public static void mailTotalTransactions() {
            int i;
            string query;
            bool flag = true;
            SqlHelp ObjSqlHelp = new SqlHelp();
            SelectFromMasterList _ObjSml = new SelectFromMasterList();
            PropertyCls property = new PropertyCls();
            // This is the report date. It also serves as the "already sent" marker compared with
            // LTD_TOTALTRANSACTION.
            DateTime xdate = DateTime.Today;
            DataTable dt2 = new DataTable();
            try {
                dt2 = ObjSqlHelp.U_ExecuteQueryDataTable("select * from asplconfig where cfgvarname='LTD_TOTALTRANSACTION'");
                if(dt2.Rows.Count > 0) {
                    // When the stored date equals today, today's mail has already gone and nothing
                    // is sent.
                    if(xdate == Convert.ToDateTime(dt2.Rows[0]["cfgvarvalue"].ToString())) {
                        flag = false;
                    } else {
                        // When today is later than the stored last-mailed date, the report covers
                        // yesterday. When the stored date is in the future, xdate stays today.
                        if(xdate > Convert.ToDateTime(dt2.Rows[0]["cfgvarvalue"].ToString())) xdate = xdate.AddDays(-1);
                    }
                } else {
                    // On the first run, today is stored and the mail is still attempted for
                    // today's totals.
                    query = "Insert into Asplconfig values('LTD_TOTALTRANSACTION','" + DateTime.Today.ToString("yyyy.MM.dd") + "')";
                    i = ObjSqlHelp.U_ExecuteNonQuery(query);
                }

                if(flag) {
                    DataSet dstot = new DataSet();
                    property.FY = MyGlobals.G_FY;
                    property.XDT1 = xdate;
                    property.XDT2 = xdate;
                    dstot = _ObjSml.Report_TotalTransactions(property);
                    if(dstot.Tables[0].Rows.Count > 0 || dstot.Tables[1].Rows.Count > 0) {
                        string prvbilltype = string.Empty;
                        string func = "Total Transaction of " + xdate.ToString("dd-MMM-yyyy");
                        string message = string.Empty;
                        message = "Daily Transaction details - " + xdate.ToString("dd-MMM-yyyy");
                        message = message + "\n\nPurType   Purchamt   Discamt    VATAmt    SATAmt    Frtamt    Othamt    Invamt\n";
                        message = message + "".PadRight(78, '-') + "\n";
                        foreach(DataRow dr in dstot.Tables[0].Rows) {
                            // A rule line is written before the summary row. A bt of "Y" or "N" is
                            // shown as a purchase type, and any other value is labelled Total.
                            if(dr["bt"].ToString() == "Total") message = message + "".PadRight(78, '-') + "\n";
                            message = message + (dr["bt"].ToString() == "Y" ? "RegPurch" : dr["bt"].ToString() == "N" ? "NonRegis" : "Total").PadRight(8, ' ');
                            message = message + dr["purchamt"].ToString().PadLeft(10, ' ') + dr["discamt"].ToString().PadLeft(10, ' ');
                            message = message + dr["taxamt"].ToString().PadLeft(10, ' ') + dr["taxamt2"].ToString().PadLeft(10, ' ');
                            message = message + dr["Frtamt"].ToString().PadLeft(10, ' ') + dr["Othamt"].ToString().PadLeft(10, ' ');
                            message = message + dr["Invamt"].ToString().PadLeft(10, ' ') + "\n";
                        }
                        decimal tinvamt = 0m, trndamt = 0m, troundoff = 0m, totaxamt = 0m, totsaleamt = 0m;
                        int i2, j;
                        // The outer increment and decrement cancel out, so the outer index only
                        // moves forward through the inner loop, which advances i2 with j over each
                        // row of one transaction type.
                        for(i2 = 0; i2 < dstot.Tables[1].Rows.Count; i2--, i2++) {
                            if(i2 == 0) {
                                message = message + "\nTransactionType       SaleAmt    TaxAmt   BillAmt  RoundOff    RndAmt\n";
                                message = message + "".PadRight(69, '-') + "\n";
                            }
                            prvbilltype = dstot.Tables[1].Rows[i2]["transtype"].ToString();
                            // Consecutive rows with the same transtype form one block with its own
                            // Total line, so the rows must arrive ordered by transtype; if one
                            // type appears in two runs, it gets two blocks. For example, rows A,
                            // A, B give an A block of two rows and a B block of one row.
                            for(j = i2; j < dstot.Tables[1].Rows.Count && dstot.Tables[1].Rows[j]["transtype"].ToString() == prvbilltype; j++, i2++) {
                                message = message + (dstot.Tables[1].Rows[j]["transtype"].ToString() + " Shop " + dstot.Tables[1].Rows[j]["shopno"].ToString()).PadRight(18, ' ');
                                message = message + dstot.Tables[1].Rows[j]["saleamt"].ToString().PadLeft(11, ' ') + dstot.Tables[1].Rows[j]["taxamt"].ToString().PadLeft(10, ' ');
                                message = message + dstot.Tables[1].Rows[j]["billamt"].ToString().PadLeft(10, ' ') + dstot.Tables[1].Rows[j]["roundoff"].ToString().PadLeft(10, ' ');
                                message = message + dstot.Tables[1].Rows[j]["rndamt"].ToString().PadLeft(10, ' ') + "\n";
                                totsaleamt = totsaleamt + Convert.ToDecimal(dstot.Tables[1].Rows[j]["saleamt"].ToString());
                                totaxamt = totaxamt + Convert.ToDecimal(dstot.Tables[1].Rows[j]["taxamt"].ToString());
                                tinvamt = tinvamt + Convert.ToDecimal(dstot.Tables[1].Rows[j]["billamt"].ToString());
                                troundoff = troundoff + Convert.ToDecimal(dstot.Tables[1].Rows[j]["roundoff"].ToString());
                                trndamt = trndamt + Convert.ToDecimal(dstot.Tables[1].Rows[j]["rndamt"].ToString());
                            }
                            message = message + "".PadRight(69, '-') + "\n";
                            message = message + "Total".PadRight(18, ' ');
                            message = message + totsaleamt.ToString().PadLeft(11, ' ') + totaxamt.ToString().PadLeft(10, ' ');
                            message = message + tinvamt.ToString().PadLeft(10, ' ') + troundoff.ToString().PadLeft(10, ' ');
                            message = message + trndamt.ToString().PadLeft(10, ' ') + "\n\n";
                            // The totals are reset so that each transtype block sums only its own
                            // rows.
                            trndamt = 0m; troundoff = 0m; tinvamt = 0m; totaxamt = 0m; totsaleamt = 0m;
                        }
                        if(dstot.Tables[0].Rows.Count > 0) {
                            // Here (78 - 17) / 2 = 30, and 31 + 17 + 30 = 78 characters, which
                            // matches the purchase table width.
                            int tolen = (78 - "End of the Report".Length) / 2;
                            message = message + "".PadRight(tolen + 1, '-');
                            message = message + ("End of the Report" + "".PadRight(tolen, '-'));
                        } else {
                            if(dstot.Tables[1].Rows.Count > 0) {
                                // Here (68 - 17) / 2 = 25, and 25 + 17 + 25 = 67 characters, for
                                // the sales-only layout.
                                int tolen = (68 - "End of the Report".Length) / 2;
                                message = message + "".PadRight(tolen, '-');
                                message = message + ("End of the Report" + "".PadRight(tolen, '-'));
                            }
                        }
                        message = message + "\n" + DateTime.Now.ToString() + "\n\n\n";
                        MailMessage mail = new MailMessage();
                        mail.To.Add(new MailAddress("reports1@vendor.example"));
                        mail.To.Add(new MailAddress("reports2@vendor.example"));
                        mail.To.Add(new MailAddress("reports3@vendor.example"));
                        mail.Subject = func;
                        mail.From = new MailAddress("reports1@vendor.example");
                        mail.Body += message;
                        var smtpClient = new SmtpClient("mail.vendor.example") {
                            Credentials = new System.Net.NetworkCredential("SMTP_USER" , System.Configuration.ConfigurationManager.AppSettings["TotalsMailPassword"]),
                        };
                        smtpClient.Send(mail);
                        // The stored date moves on only after Send returns. A failed send throws
                        // past this line, so the next run tries again.
                        query = "Update Asplconfig set cfgvarvalue='" + DateTime.Today.ToString("yyyy.MM.dd") + "' where cfgvarname='LTD_TOTALTRANSACTION'";
                        i = ObjSqlHelp.U_ExecuteNonQuery(query);
                    }
                }
            } catch(Exception ex) {
            }
        }

        private void backgroundWorker1_DoWork(object sender , System.ComponentModel.DoWorkEventArgs e) {
            try {
                // When there is no connection the mail is skipped, and the stored date is left
                // unchanged until a later run.
                if(Utility.isConnectionAvailable()) {
                    mailTotalTransactions();
                }
            } catch(Exception ex) {
            }
        }
    }
}
