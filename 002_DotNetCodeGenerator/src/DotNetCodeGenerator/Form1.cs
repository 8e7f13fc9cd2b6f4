/*
 * A Windows Forms wizard that reads the databases on the local SQL Server and lets the user pick
 * tables or master/detail table pairs. It then writes generated code into subfolders of a chosen
 * output path. Form1_Load binds the database list and builds the connection string constr, which
 * the database combo keeps up to date. Next and Back step through the tab control, and tables are
 * loaded when leaving the first tab. The generate handler creates the output folders, then calls
 * the helper, per-table, master/detail and GUI base generators, sharing the path fields, dbobj and
 * the master and detail lists.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Configuration;
namespace DotNetCodeGenerator
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for dialogs such as FolderBrowserDialog.
		/// </summary>
		[STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.Run(new Form1()); 
		}
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The status window stays open through every retry and is closed on both exit paths.
			frmStatus objfrmStatus = new frmStatus();
			objfrmStatus.Show("Loading Databases Please Wait...........!");
			bool flag = true;
			while(flag)
			{
				try
				{
					DataSet _objds = new DataSet();
                    // Retries while the server does not answer and the user chooses Retry; Cancel
                    // ends the wizard. The login comes from the Login setting (App.config).
                    dbobj = new dboperation("workstation id=" + Environment.MachineName + ";packet size=4096;" + ConfigurationManager.AppSettings["Login"] + ";data source=" + Environment.MachineName + ";persist security info=False;initial catalog= master");
					dbobj.objcmd.CommandText = "exec sp_databases";
					_objds = dbobj.filldata();
					cbodatabase.DataSource = _objds.Tables[0];
					cbodatabase.DisplayMember = _objds.Tables[0].Columns[0].ToString();
                    // The catalog is whatever the combo shows right after binding, normally the
                    // first database; the string matches the one built when the selection changes.
                    constr = "workstation id=" + Environment.MachineName + ";packet size=4096;" + ConfigurationManager.AppSettings["Login"] + ";data source=" + Environment.MachineName + ";persist security info=False;initial catalog= " + cbodatabase.Text + "";
					// isloaded is set only after binding, so selection-change events raised while
					// the combo fills do not rebuild constr; this line has already built it.
					this.isloaded = true;
					flag = false;
				}
				catch(Exception ex)
				{
					if(MessageBox.Show(ex.Message,this.Text,MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
					{
						objfrmStatus.Close();
						this.Close();
						// Returning here skips the language default below, as the form is already
						// closing.
						return;
					}
				}
			}
			objfrmStatus.Close();
			cbolanguage.SelectedIndex = 0;
		}
		private void btngenerate_Click(object sender, System.EventArgs e)
		{ 
			try
			{
				// Selected single tables take priority; master/detail pairs are generated only
				// when no single table is selected.
				if(lstSelectedTables.Items.Count> 0)
				{
					path = txtpath.Text;
					// Each returned row is read at index 2 as the table name in the loop below.
					drTables =GetTablesFromList();
					Dpath= path; 
					// Folders are joined with a backslash, so a path of C:\Out gives
					// C:\Out\DataClasses; an empty path gives \DataClasses at the current drive's
					// root.
					Dpath = Dpath+"\\DataClasses";
					if(!System.IO.Directory.Exists(Dpath))
					{
						System.IO.Directory.CreateDirectory(Dpath);
					}                 
					Ipath =path+"\\Interface";
					if(!System.IO.Directory.Exists(Ipath))
					{
						System.IO.Directory.CreateDirectory(Ipath);
					}
					Fpath =path+"\\GUI";
					if(!System.IO.Directory.Exists(Fpath))
					{
						System.IO.Directory.CreateDirectory(Fpath);
					}
					GUIBasePath = Fpath + "\\GUIBase";
					if(!System.IO.Directory.Exists(GUIBasePath))
					{
						System.IO.Directory.CreateDirectory(GUIBasePath);
					}					
					Upath =path+"\\Utility";
					if(!System.IO.Directory.Exists(Upath))
					{
						System.IO.Directory.CreateDirectory(Upath);
					}
					// Master/detail GUI output shares the GUI folder.
					MDGPath = Fpath;
					if(!System.IO.Directory.Exists(MDGPath))
					{
						System.IO.Directory.CreateDirectory(MDGPath);
					}

					// The database helper class is generated once, before any table.
					if(chkdbhelper.Checked)
					{
						GenerateDBOperationClass();
					}
					for(int i=0;i<drTables.Length;i++)
					{
						string _tablename = drTables[i][2].ToString();
						// Any language text other than CSharp goes to the VB generator.
						if(cbolanguage.Text == "CSharp")
						{
							GenerateCSharpCode(_tablename);
						}
						else
						{
							GenerateVBCode(_tablename);
						}
						// With no code option ticked, this check runs after the first table's
						// generator call, shows the message, and stops the loop.
						if(chkgui.Checked==false && chkdata.Checked==false && chkinterface.Checked==false && chkprocedures.Checked==false)
						{
							MessageBox.Show("Please select at least one code option");
							break;
						}
					}
				}
                else if (master.Count > 0)
                {
                    path = txtpath.Text;
                    drTables = GetTablesFromList();
                    Dpath = path;
                    Dpath = Dpath + "\\DataClasses";
                    if (!System.IO.Directory.Exists(Dpath))
                    {
                        System.IO.Directory.CreateDirectory(Dpath);
                    }
                    Ipath = path + "\\Interface";
                    if (!System.IO.Directory.Exists(Ipath))
                    {
                        System.IO.Directory.CreateDirectory(Ipath);
                    }
                    Fpath = path + "\\GUI";
                    if (!System.IO.Directory.Exists(Fpath))
                    {
                        System.IO.Directory.CreateDirectory(Fpath);
                    }
                    Upath = path + "\\Utility";
                    if (!System.IO.Directory.Exists(Upath))
                    {
                        System.IO.Directory.CreateDirectory(Upath);
                    }
                    GUIBasePath = Fpath + "\\GUIBase";
                    if (!System.IO.Directory.Exists(GUIBasePath))
                    {
                        System.IO.Directory.CreateDirectory(GUIBasePath);
                    }
                    MDGPath = Fpath;
                    if (!System.IO.Directory.Exists(MDGPath))
                    {
                        System.IO.Directory.CreateDirectory(MDGPath);
                    }
                    if (this.chkdbhelper.Checked)
                    {
                        this.GenerateDBOperationClass();
                    }
                    // This path always uses the C# generator, whatever language is chosen; the
                    // pairs come from the master and detail lists.
                    this.GenerateCSharpMasterDetailCode("", "");
                }
				else
				{
					MessageBox.Show("Please Select Table(s) From List",this.Text);
				}
				// The GUI base is written once, after all tables, and only when a GUI option is
				// ticked.
				if(GUIBasePath.Length>0)
				{
					if(chkgui.Checked || chkMasterDetailGUI.Checked)
					{
						GenerateGUIBase();
					}
				}
				// Reached after every branch that does not throw, including the no-selection
				// message.
				MessageBox.Show("Code Generation Process Completed Successfully",this.Text);
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message); 
				// On failure the query window opens with the current connection string and the
				// last command text on dbobj, so that statement can be inspected and run.
				frmQueryBatch _objbatch = new frmQueryBatch(constr);
				_objbatch.txtquery.Text =  dbobj.objcmd.CommandText;
				_objbatch.ShowDialog();
			}
		}

		private void btnok_Click(object sender, System.EventArgs e)
		{
			// Disposing the main form ends the message loop started in Main.
			Dispose();
		}

		private void btnbrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog objfolderbrowser = new FolderBrowserDialog();
			objfolderbrowser.ShowDialog();
			// A new dialog starts with an empty SelectedPath, so cancelling it clears the path
			// box.
			txtpath.Text = objfolderbrowser.SelectedPath;
		}

		private void btnnext_Click(object sender, System.EventArgs e)
		{
			int tab = tabControl1.SelectedIndex;
			// From tab 0 this moves to tab 1 and loads the tables; from tab 2 it moves to tab 3
			// and disables Next.
			if(tab >=0 && tab<3)
			{
				tabControl1.SelectedIndex++;
				btnback.Enabled = true; 
				if(tab == 2)
				{
					btnnext.Enabled = false; 
				}
				if(tab==0)
				{
                        LoadTables();
				}
			}
			else
			{
				btnnext.Enabled = false; 
			    btnback.Enabled = true;  
			}
		}

		private void btnback_Click(object sender, System.EventArgs e)
		{
			int tab = tabControl1.SelectedIndex;
			// From tab 1 this moves to tab 0 and disables Back.
			if(tab> 0 && tab<4)
			{
				tabControl1.SelectedIndex--;
				btnnext.Enabled = true; 
				if(tab==1)
				{
					btnback.Enabled = false; 
				}
			}
			else
			{
				btnnext.Enabled = true; 
				btnback.Enabled = false; 
			}
		}

		private void btnadd_Click(object sender, System.EventArgs e)
		{
			if(lstTables.SelectedIndex != -1)
			{
				// The selection is copied first: removing an item changes the list's selection.
				object[] selected = new object[lstTables.SelectedItems.Count];
				lstTables.SelectedItems.CopyTo(selected, 0);
				foreach(object table in selected)
				{
					// The Contains check stops a table from being listed twice; each table is
					// moved, not copied.
					if(lstSelectedTables.Items.Contains(table)==false)
					{
						lstSelectedTables.Items.Add(table);
						lstTables.Items.Remove(table);
						if(lstSelectedTables.Items.Count > 0)
						{
							btnremove.Enabled =true;
						}
						if(lstTables.Items.Count == 0)
						{
							btnadd.Enabled = false;
						}
					}
				}
				// Setting Sorted re-sorts both lists once the whole batch has moved.
				lstTables.Sorted = true;
				lstSelectedTables.Sorted = true;
			}
			else
			{
				MessageBox.Show("Please Select Table(s) from List",this.Text);
			}
		}

		private void btnremove_Click(object sender, System.EventArgs e)
		{
			if(lstSelectedTables.SelectedIndex != -1)
			{
				object[] selected = new object[lstSelectedTables.SelectedItems.Count];
				lstSelectedTables.SelectedItems.CopyTo(selected, 0);
				foreach(object table in selected)
				{
					if(lstTables.Items.Contains(table)==false)
					{
						lstTables.Items.Add(table);
						lstSelectedTables.Items.Remove(table);
						// Remove is disabled only once the selected list is empty.
						if(lstTables.Items.Count > 0 && lstSelectedTables.Items.Count==0)
						{
							btnremove.Enabled =false;
						}
						if(lstSelectedTables.Items.Count == 0)
						{
							btnadd.Enabled = true;
						}
					}
				}
				lstTables.Sorted = true;
				lstSelectedTables.Sorted = true;
			}
			else
			{
				MessageBox.Show("Please Select Table(s) from List",this.Text);
			}
		}

		private void Addmasterdetail_Click(object sender, System.EventArgs e)
		{ 
			try
			{
				frmMasterDetail _obj= new frmMasterDetail();
				// Only tables still in the available list are offered as master or detail.
				for(int i=0;i<lstTables.Items.Count;i++)
				{
					_obj.cbomaster.Items.Add(lstTables.Items[i].ToString());
					_obj.cbodetail.Items.Add(lstTables.Items[i].ToString());
				}
				// With an empty table list, setting index 0 throws and the handler below shows the
				// message.
				_obj.cbomaster.SelectedIndex = 0;
				_obj.cbodetail.SelectedIndex = 0;
				_obj.ShowDialog();
				// Masters and details are paired by position, so two masters need exactly two
				// details; unequal counts add nothing.
				if(_obj.lstmaster.Items.Count == _obj.lstdetail.Items.Count)
				{
					for( int i=0;i<_obj.lstmaster.Items.Count;i++)
					{
						// The pair is appended to lists read by the generate handler, and both
						// tables are taken off both lists so they are not also generated as single
						// tables.
						master.Add(_obj.lstmaster.Items[i].ToString());
						detail.Add(_obj.lstdetail.Items[i].ToString());
						string _mtabletemp = _obj.lstmaster.Items[i].ToString();
						string _dtabletemp = _obj.lstdetail.Items[i].ToString();
						if(lstTables.Items.Contains(_mtabletemp))
						{
							lstTables.Items.Remove(_mtabletemp);
						}
						if(lstTables.Items.Contains(_dtabletemp))
						{
							lstTables.Items.Remove(_dtabletemp); 
						} 
						if(lstSelectedTables.Items.Contains(_mtabletemp))
						{
							lstSelectedTables.Items.Remove(_mtabletemp);
						}
						if(lstSelectedTables.Items.Contains(_dtabletemp))
						{
							lstSelectedTables.Items.Remove(_dtabletemp);
						}
					} 
				}
				else
				{
					MessageBox.Show("Master Tables do not have equal Detail Tables\n No code will be generated for Master Detail ");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		} 

		private void cbodatabase_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Before loading finishes, Form1_Load builds constr itself.
			if(isloaded)
			{
                // Only the catalog changes; the server and login parts are the same as at load.
                constr = "workstation id=" + Environment.MachineName + ";packet size=4096;" + ConfigurationManager.AppSettings["Login"] + ";data source=" + Environment.MachineName + ";persist security info=False;initial catalog= " + cbodatabase.Text + "";
			}
		}
	} 
}
