/*
 * Builds SQL Server insert, update, delete and save stored procedures for one table from its
 * schema, then installs them over a SqlConnection. SPGenerator.GenerateProc reads columns and keys
 * through the driver's SchemaExtractor. It builds parameter, column, value, SET and WHERE
 * fragments and formats them into procedure text. It then runs, in order, the script from
 * GenerateSystemObjects, the drops from ClearOldProcedure, and the CREATE statements. The first
 * script supplies an AppIdentity counter table and the pro_GetNextID procedure, which the
 * generated insert code calls for new ids. A failure while connecting or executing is logged and
 * reported as false.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.Database.Info;
namespace DotNetCodeGenerator.CodeGeneration
{
    public enum ProcedureType
    {
        Update,
        Insert,
        Delete
    }
    /// <summary>
    /// Summary description for Generator.
    /// </summary>
    public class SPGenerator
    {

        /// <summary>
        /// Generat stored busibess methods in the database
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="DBDriver"></param>
        /// <returns></returns>
        public static bool GenerateProc(string TableName, Driver DBDriver, ColumnInfo AutoNumberColumn, bool GenerateSaveProcOnly, string SPPrefix)
        {
            // Returns true once every statement has run. A failure while connecting or executing
            // closes the connection, logs the exception and returns false. Schema reads and text
            // building happen before the try block, so exceptions there reach the caller.
            // AutoNumberColumn names the column filled from pro_GetNextID; a null or empty Name
            // turns key generation off.
            SchemaExtractor Extractor = DBDriver.Extractor;

            // Created before the try so the catch block can close whatever connection was assigned
            // to it.
            SqlCommand cmd = new SqlCommand();
            ColumnInfo[] Columns = Extractor.GetColumns(TableName);

            ColumnInfo[] Keys;
            // ColumnInfo is a struct, so the array already holds two values whose fields can be
            // set in place. An empty Name marks a slot as unused, and later checks compare against
            // "" rather than null.
            ColumnInfo[] ParentKeys = new ColumnInfo[2];
            ParentKeys[0].Name = "";
            ParentKeys[1].Name = "";
            DotNetCodeGenerator.Database.Info.KeyInfo[] TempKeys = Extractor.GetKeys(TableName);

            Keys = new ColumnInfo[TempKeys.Length];
            for (int i = 0; i < Keys.Length; i++)
            {
                Keys[i] = Extractor.GetColumnInfo(TableName, TempKeys[i].ColumnName);
                // A key column with nonzero Precision that is not the auto-number column fills the
                // first free slot; once both slots are filled, later keys are ignored. Example:
                // keys OrderId (auto-number), CustomerId and BranchId, the last two with nonzero
                // precision, give CustomerId then BranchId. These become the main and sub scope
                // for the new id.
                if (Keys[i].Precision != 0 && Keys[i].Name != AutoNumberColumn.Name && ParentKeys[1].Name == "")
                {
                    if (ParentKeys[0].Name == "")
                        ParentKeys[0] = Keys[i];
                    else
                        ParentKeys[1] = Keys[i];

                }
            }


            string InsertSQL = "";
            string DeleteSql = "";
            string UpdateSql = "";
            string SaveSql = "";

            // Example: prefix "usp_" and table "Orders " give usp_Orders_insert,
            // usp_Orders_update, usp_Orders_delete and usp_Orders_save.
            string InsertSPName = string.Format("{0}{1}_insert",SPPrefix, TableName.Trim());
            string UpdateSPName = string.Format("{0}{1}_update", SPPrefix, TableName.Trim());
            string DeleteSPName = string.Format("{0}{1}_delete", SPPrefix, TableName.Trim());
            string SaveSPName = string.Format("{0}{1}_save", SPPrefix, TableName.Trim());

            string UpdateCloumnNames = "";
            string ColumnNames = "";
            string ValueNames = "";
            string ParamDeclarations = "";
            string KeyParamDeclarations = "";

            foreach (ColumnInfo Column in Columns)
            {
                // Timestamp columns get no parameter and appear in no column, value, SET or key
                // list.
                if (Column.OriginalSQLType == "timestamp")
                    continue;

                ParamDeclarations += string.Format("\t@p{0} {1}", Column.Name, Column.OriginalSQLType);
                // A length suffix is added only for sizes 1 to 8000, so a column reporting size 0
                // or more than 8000 gets a bare type name. The delete procedure's parameters get it
                // too.
                string Length = Column.Size != 0 && Column.Size <= 8000 ? "(" + Column.Size + ")" : "";
                ParamDeclarations += Length;
                // The auto-number parameter is OUTPUT so the caller receives the id that the
                // procedure generates.
                if (Column.Name == AutoNumberColumn.Name)
                {
                    ParamDeclarations += " OUTPUT";
                }
                ParamDeclarations += ",\r\n";


                ColumnNames += "[" + Column.Name + "],\r\n";

                // The insert writes @NewID, the id from pro_GetNextID, into the auto-number column
                // instead of the passed value.
                if (Column.Name != AutoNumberColumn.Name)
                    ValueNames += "@p" + Column.Name + ",\r\n";
                else
                    ValueNames += "@NewID,\r\n";
                bool Skip = false;
                foreach (ColumnInfo Key in Keys)
                {
                    if (Column.Name == Key.Name)
                        Skip = true;
                }
                // Non-key columns go to the SET list, and key columns go to the delete parameters.
                // When every column is a key, keys also go into SET so that the UPDATE still has
                // an assignment. Otherwise key columns are never assigned and only appear in
                // WHERE.
                if (!Skip)
                    UpdateCloumnNames += "[" + Column.Name + "] = @p" + Column.Name + ",\r\n";
                else if (Keys.Length == Columns.Length)
                {
                    UpdateCloumnNames += "[" + Column.Name + "] = @p" + Column.Name + ",\r\n";
                    KeyParamDeclarations += string.Format("\t@p{0} {1}{2},\r\n", Column.Name, Column.OriginalSQLType, Length);
                }
                else
                    KeyParamDeclarations += string.Format("\t@p{0} {1}{2},\r\n", Column.Name, Column.OriginalSQLType, Length);

            }
            // With no key columns, the first column serves as the key for both the delete
            // parameters and KeyCondition, so Columns needs at least one entry.
            if (Keys.Length == 0)
                KeyParamDeclarations += string.Format("\t@p{0} {1}{2},\r\n", Columns[0].Name, Columns[0].OriginalSQLType,
                    Columns[0].Size != 0 && Columns[0].Size <= 8000 ? "(" + Columns[0].Size + ")" : "");

            // TrimEnd removes any trailing run of commas, carriage returns and line feeds, which
            // drops only the separator after the last item. Example: "[Id],\r\n[Name],\r\n"
            // becomes "[Id],\r\n[Name]".
            UpdateCloumnNames = UpdateCloumnNames.TrimEnd(",\r\n".ToCharArray());
            ColumnNames = ColumnNames.TrimEnd(",\r\n".ToCharArray());
            ValueNames = ValueNames.TrimEnd(",\r\n".ToCharArray());
            ParamDeclarations = ParamDeclarations.TrimEnd(",\r\n".ToCharArray());
            KeyParamDeclarations = KeyParamDeclarations.TrimEnd(",\r\n".ToCharArray());




            string KeyCondition = "";

            string PramKey = "*";

            // The first key that is not byte[] becomes the COUNT argument in the save procedure;
            // with no keys, or only byte[] keys, COUNT(*) is used.
            foreach (ColumnInfo Column in Keys)
            {
                if (Column.NetDataType != "byte[]")
                {
                    PramKey = "[" + Column.Name + "]";
                    break;
                }
            }

            if (Keys.Length != 0)
            {
                foreach (ColumnInfo Column in Keys)
                {
                    KeyCondition += string.Format("{0} = @p{0} AND\r\n", Column.Name);
                }
                // The characters A, N, D, CR and LF are trimmed from the end until some other
                // character appears. The space before AND stops the trim, so the last parameter
                // name stays whole. Example: keys Id and LineNo give "Id = @pId AND\r\nLineNo =
                // @pLineNo AND\r\n", which becomes "Id = @pId AND\r\nLineNo = @pLineNo ".
                KeyCondition = KeyCondition.TrimEnd("AND\r\n".ToCharArray());
            }
            else
            {
                KeyCondition += string.Format("{0} =  @p{0}\r\n", Columns[0].Name);


            }

            string gethNewKey = "";
            string SetAutoNumber = "";
            // Key generation text is built only when an auto-number column is named. Otherwise
            // both fragments stay empty and the insert stores every passed value as is.
            if (AutoNumberColumn.Name != null && "" != AutoNumberColumn.Name)
            {
                // if the table has a two part key
                if (ParentKeys[1].Name != "")
                {
                    // Both parent key parameters are converted to nvarchar(10) and passed as main
                    // and sub scope, so pro_GetNextID keeps a separate counter per table and
                    // parent pair.
                    gethNewKey = string.Format("\r\n" +
                        "\t\t--generate new key\r\n" +
                        "\t\tdeclare @NewID int\r\n" +
                        "\t\tdeclare @main_id nvarchar(10)\r\n" +
                        "        declare @Sub_id nvarchar(10)\r\n" +
                        "\t\tset @main_id = convert(nvarchar(10), @p{1})\r\n" +
                        "        set @Sub_id = convert(nvarchar(10), @p{2})\r\n" +
                        "\r\n" +
                        "\t\tIF @@Error <> 0\r\n" +
                        "\t\tbegin\r\n" +
                        "\t\t\tRollback\r\n" +
                        "\t\t\tRETURN  -1\r\n" +
                        "\t\tend\r\n" +
                        "\r\n" +
                        "\t\texec pro_GetNextID '{0}', @main_id, @Sub_id , @NewID output\r\n" +
                        "\t\t\r\n" +
                        "\t\tIF @@Error <> 0\r\n" +
                        "\t\tbegin\r\n" +
                        "\t\t\tRollback\r\n" +
                        "\t\t\tRETURN  -1\r\n" +
                        "\t\tend",
                        TableName, ParentKeys[0].Name, ParentKeys[1].Name);
                }
                //otherwise if the key is one part
                else if (ParentKeys[0].Name != "")
                {
                    gethNewKey = string.Format("\r\n" +
                        "\t\t--generate new key\r\n" +
                        "\t\tdeclare @NewID int\r\n" +
                        "\t\tdeclare @main_id nvarchar(10)\r\n" +
                        "\t\tset @main_id = convert(nvarchar(10), @p{1})\r\n" +
                        "\r\n" +
                        "\t\tIF @@Error <> 0\r\n" +
                        "\t\tbegin\r\n" +
                        "\t\t\tRollback\r\n" +
                        "\t\t\tRETURN  -1\r\n" +
                        "\t\tend\r\n" +
                        "\r\n" +
                        "\t\texec pro_GetNextID '{0}', @main_id, null , @NewID output\r\n" +
                        "\t\t\r\n" +
                        "\t\tIF @@Error <> 0\r\n" +
                        "\t\tbegin\r\n" +
                        "\t\t\tRollback\r\n" +
                        "\t\t\tRETURN  -1\r\n" +
                        "\t\tend",
                       TableName, ParentKeys[0].Name);
                }

                // otherwise if there is no main key
                else
                {
                    gethNewKey = string.Format("\r\n" +
                        "\t\t--generate new key\r\n" +
                        "\t\tdeclare @NewID int\r\n" +
                        "\t\texec pro_GetNextID '{0}', null, null , @NewID output\r\n" +
                        "\r\n" +
                        "\t\tIF @@Error <> 0\r\n" +
                        "\t\tbegin\r\n" +
                        "\t\t\tRollback\r\n" +
                        "\t\t\tRETURN  -1\r\n" +
                        "\t\tend", TableName);
                }

                // Placed after the INSERT, this copies the new id into the OUTPUT parameter.
                SetAutoNumber = string.Format("\r\n\t\tset @p{0} = @NewID", AutoNumberColumn.Name);



            }
            // Insert stored procedure text
            InsertSQL = "Create PROCEDURE {0}\r\n" +
                "(\r\n" +
                "{1}\r\n" +
                ")\r\n" +
                "AS\t\r\n" +
                "\tBegin Transaction\r\n" +
                "\r\n" +
                "\t\tbegin\r\n" +
                "\t\t\t{8}\r\n" +
                "\t\t\tINSERT INTO [{9}](\r\n" +
                "\t\t\t{10})\r\n" +
                "\t\t\tVALUES (\r\n" +
                "\t\t\t{11})\r\n" +
                "\r\n" +
                "\t\t\tIF @@Error <> 0\r\n" +
                "\t\t\tbegin\r\n" +
                "\t\t\t\tRollback\r\n" +
                "\t\t\t\tRETURN  -1\r\n" +
                "\t\t\tend\r\n" +
                "\r\n" +
                "\t\t\t{12}\r\n" +
                "\t\tend\r\n" +
                "\r\n" +
                "\tCommit\r\n" +
                "\tReturn 0\r\n" +
                "\r\n";
            // The same thirteen arguments go to the insert, update and save templates, indexed to
            // match the save template. Each template ignores the indexes it lacks, such as 2 to 7
            // here. Each Replace indents the continuation lines of a multi-line fragment to the
            // column where that fragment is placed.
            InsertSQL = string.Format(InsertSQL, InsertSPName, ParamDeclarations, PramKey, TableName, KeyCondition.Replace("\n", "\n\t\t\t\t\t"),
                TableName, UpdateCloumnNames.Replace("\n", "\n\t\t\t\t\t"), KeyCondition.Replace("\n", "\n\t\t\t\t\t"), gethNewKey, TableName, ColumnNames.Replace("\n", "\n\t\t\t"), ValueNames.Replace("\n", "\n\t\t\t"), SetAutoNumber);

            // Updat stored procedure text
            string UpdateParams = ParamDeclarations;
            // The update takes the auto-number column as an ordinary input, because it is either
            // matched in WHERE or assigned in SET, and no id is generated.
            while (UpdateParams.Contains("OUTPUT"))
            {
                UpdateParams = UpdateParams.Replace("OUTPUT", "");
            }
            UpdateSql = "Create PROCEDURE {0}\r\n" +
                "(\r\n" +
                "{1}\r\n" +
                ")\r\n" +
                "AS\t\r\n" +
                "\tBegin Transaction\r\n" +
                "\r\n" +
                "\t\t\tUPDATE  [{5}]\r\n" +
                "\t\t\tSET     {6}\r\n" +
                "\t\t\tWhere   {7}\r\n" +
                "\r\n" +
                "\t\t\tIF @@Error <> 0\r\n" +
                "\t\t\tbegin\r\n" +
                "\t\t\t\tRollback\r\n" +
                "\t\t\t\tRETURN  -1\r\n" +
                "\t\t\tend\r\n" +
                "\r\n" +
                "\tCommit\r\n" +
                "\tReturn 0\r\n" +
                "\r\n";


            UpdateSql = string.Format(UpdateSql, UpdateSPName, UpdateParams, PramKey, TableName, KeyCondition.Replace("\n", "\n\t\t\t\t\t"),
                TableName, UpdateCloumnNames.Replace("\n", "\n\t\t\t\t\t"), KeyCondition.Replace("\n", "\n\t\t\t\t\t"), gethNewKey, TableName, ColumnNames.Replace("\n", "\n\t\t\t")
                , ValueNames.Replace("\n", "\n\t\t\t"), SetAutoNumber);

            // Delete stored procedure text
            if (Keys.Length != 0)
            {
                DeleteSql =
                    "Create PROCEDURE {0}\r\n" +
                    "(\r\n" +
                    "{1}\r\n" +
                    ")\r\n" +
                    "AS\r\n" +
                    "\tDELETE FROM [{2}]\r\n" +
                    "\tWHERE   {3}";
                // The delete takes only the key parameters and matches on KeyCondition; with no
                // keys, both come from the first column.
                DeleteSql = string.Format(DeleteSql, DeleteSPName, KeyParamDeclarations, TableName, KeyCondition.Replace("\n", "\n\t\t\t"));
            }
            else
            {
                DeleteSql =
                    "Create PROCEDURE {0}\r\n" +
                    "(\r\n" +
                    "{1}\r\n" +
                    ")\r\n" +
                    "AS\r\n" +
                    "\tDELETE FROM [{2}]\r\n" +
                    "\tWHERE   {3}";
                DeleteSql = string.Format(DeleteSql, DeleteSPName, KeyParamDeclarations, TableName, KeyCondition.Replace("\n", "\n\t\t\t"));

            }

            //save stored procedure text
            //if exist then update
            //else insert

            SaveSql =
                "Create PROCEDURE {0}\r\n" +
                "(\r\n" +
                "{1}\r\n" +
                ")\r\n" +
                "AS\t\r\n" +
                "\tBegin Transaction\r\n" +
                "\r\n" +
                "\t\tif(SELECT COUNT ({2}) \r\n" +
                "\t\t\tFROM    [{3}] \r\n" +
                "\t\t\tWHERE   {4} ) <> 0\r\n" +
                "\t\tbegin\r\n" +
                "\r\n" +
                "\t\t\tUPDATE  [{5}]\r\n" +
                "\t\t\tSET     {6}\r\n" +
                "\t\t\tWhere   {7}\r\n" +
                "\r\n" +
                "\t\t\tIF @@Error <> 0\r\n" +
                "\t\t\tbegin\r\n" +
                "\t\t\t\tRollback\r\n" +
                "\t\t\t\tRETURN  -1\r\n" +
                "\t\t\tend\r\n" +
                "\t\tend\r\n" +
                "\r\n" +
                "\t\telse\r\n" +
                "\t\tbegin\r\n" +
                "\t\t\t{8}\r\n" +
                "\t\t\tINSERT INTO [{9}](\r\n" +
                "\t\t\t{10})\r\n" +
                "\t\t\tVALUES (\r\n" +
                "\t\t\t{11})\r\n" +
                "\r\n" +
                "\t\t\tIF @@Error <> 0\r\n" +
                "\t\t\tbegin\r\n" +
                "\t\t\t\tRollback\r\n" +
                "\t\t\t\tRETURN  -1\r\n" +
                "\t\t\tend\r\n" +
                "\r\n" +
                "\t\t\t{12}\r\n" +
                "\t\tend\r\n" +
                "\tCommit\r\n" +
                "\tReturn 0\r\n" +
                "\r\n";
            // The save procedure counts rows matching KeyCondition. A nonzero count runs the
            // UPDATE; zero runs the same key generation and INSERT as the insert procedure. All of
            // it runs in one transaction, and a failing step rolls back and returns -1.
            SaveSql = string.Format(SaveSql, SaveSPName, ParamDeclarations, PramKey, TableName, KeyCondition.Replace("\n", "\n\t\t\t\t\t"),
                 TableName, UpdateCloumnNames.Replace("\n", "\n\t\t\t\t\t"), KeyCondition.Replace("\n", "\n\t\t\t\t\t"), gethNewKey, TableName, ColumnNames.Replace("\n", "\n\t\t\t")
                 , ValueNames.Replace("\n", "\n\t\t\t"), SetAutoNumber);


            try
            {
                // Another provider's connection is no SqlConnection: that failure is logged too.
                cmd.Connection = (SqlConnection)DBDriver.CreateConnection();
                cmd.Connection.Open();

                // SQL Server requires CREATE PROCEDURE to start its own batch, so the scripts mark
                // batch ends with ';' and each piece runs as a separate command. Blank pieces,
                // such as the text after the last ';', are skipped.
                string[] Statements = GenerateSystemObjects().Split(';');

                foreach (string stmt in Statements)
                {
                    if (stmt.Trim() != "")
                    {
                        cmd.CommandText = stmt;
                        cmd.ExecuteNonQuery();
                    }

                }

                // The four old procedures are dropped first, since CREATE PROCEDURE fails when the
                // name already exists. All four are dropped even when only the save procedure will
                // be created.
                Statements = ClearOldProcedure(TableName,SPPrefix).Split(';');
                foreach (string stmt in Statements)
                {
                    if (stmt.Trim() != "")
                    {
                        cmd.CommandText = stmt;
                        cmd.ExecuteNonQuery();
                    }

                }

                // Save-only mode creates the save procedure in place of insert and update; the
                // delete procedure is created in both modes.
                if (GenerateSaveProcOnly)
                {
                    cmd.CommandText = SaveSql;
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    cmd.CommandText = InsertSQL;
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = UpdateSql;
                    cmd.ExecuteNonQuery();
                }

                cmd.CommandText = DeleteSql;
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Connection is still null here when CreateConnection or the cast failed.
                if (cmd.Connection != null)
                    cmd.Connection.Close();
                LogWriter.WriteException(ex);
                return false;
            }
        }

        public static string GenerateSystemObjects()
        {
            return "if not exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[AppIdentity]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\r\n" +
                "begin\r\n" +
                "CREATE TABLE [dbo].[AppIdentity] (\r\n" +
                "\t[TableName] [nvarchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                "\t[Main_ID] [int] NOT NULL ,\r\n" +
                "    [Sub_ID] [int] NOT NULL ,\r\n" +
                "\t[IdentityValue] [int] NOT NULL \r\n" +
                ") ON [PRIMARY]\r\n" +
                "end;\r\n" +
                "\r\n" +
                "/* Stored Procedure used to get the next idevtity of the given table name */\r\n" +
                "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[pro_GetNextID]') and OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n" +
                "Drop  PROCEDURE dbo.pro_GetNextID;\r\n" +
                "\r\n" +
                "Create PROCEDURE dbo.pro_GetNextID\r\n" +
                "(@pTable_Name nvarchar(50),  @pMain_ID nvarchar(50) = NULL, @pSub_ID nvarchar(50) = NULL ,@pID int output)\r\n" +
                "\r\n" +
                " AS\r\n" +
                "--Declare @Value int\r\n" +
                "\r\n" +
                "--NEW Statement\r\n" +
                "SET @pID = -1\r\n" +
                "\r\n" +
                "IF @pMain_ID IS NULL\r\n" +
                "BEGIN\r\n" +
                "\tSet @pMain_ID = 0\r\n" +
                "END \r\n" +
                "\r\n" +
                "IF @pSub_ID IS NULL\r\n" +
                "BEGIN\r\n" +
                "\tSet @pSub_ID = 0\r\n" +
                "END\r\n" +
                "\r\n" +
                "Declare @Exist int\r\n" +
                "Set @Exist = 0\r\n" +
                " \r\n" +
                "-- Select from table to fined if the values exist or not\r\n" +
                "IF Exists (Select IdentityValue From AppIdentity Where TableName = @pTable_Name AND Main_ID = @pMain_ID AND Sub_ID = @pSub_ID)\r\n" +
                "BEGIN\r\n" +
                "\tSet @Exist = 1\r\n" +
                "END\r\n" +
                "\r\n" +
                "IF @Exist = 0\r\n" +
                "BEGIN\r\n" +
                "\tSet @pID = 1\r\n" +
                "\tInsert Into AppIdentity ( TableName, Main_ID, Sub_ID , IdentityValue ) Values ( @pTable_Name, @pMain_ID, @pSub_ID , @pID) \r\n" +
                "END\r\n" +
                "ELSE\r\n" +
                "BEGIN\r\n" +
                "\tSet @pID = (Select IdentityValue From AppIdentity Where TableName = @pTable_Name AND Main_ID = @pMain_ID AND Sub_ID = @pSub_ID) + 1\r\n" +
                "\tUpdate AppIdentity Set IdentityValue = @pID Where TableName = @pTable_Name AND Main_ID = @pMain_ID AND Sub_ID = @pSub_ID\r\n" +
                "END;";
        }

        /// <summary>
        /// Returns drop statements for the table's insert, update, delete and save procedures, each
        /// guarded by an existence check and ended with ';' for the splitting in GenerateProc.
        /// Format index 1 is the prefix and index 0 the table, which gives the prefix-then-table
        /// names GenerateProc uses.
        /// </summary>
        public static string ClearOldProcedure(string TableName , string SPPrefix)
        {
            return
            string.Format("\r\n" +
                "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[{1}{0}_insert]') and OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n" +
                "Drop  PROCEDURE dbo.[{1}{0}_insert];\r\n" +
                "\r\n" +
                "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[{1}{0}_update]') and OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n" +
                "Drop  PROCEDURE dbo.[{1}{0}_update];\r\n" +
                "\r\n" +
                "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[{1}{0}_delete]') and OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n" +
                "Drop  PROCEDURE dbo.[{1}{0}_delete];\r\n" +
                "\r\n" +
                "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[{1}{0}_save]') and OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n" +
                "Drop  PROCEDURE dbo.[{1}{0}_save];\r\n" +
                "\r\n", TableName , SPPrefix);
        }
        
    }
}
