using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DotNetCodeGenerator.CodeGeneration;
using DotNetCodeGenerator.Database;
using Xunit;

namespace Tests.Studio
{
    public class GenerateTests
    {
        private const string MsSqlLocation = "provider=mssql;server=localhost;user id=sa;password=dcg;database=";

        private static void Run(Driver driver, params string[] statements)
        {
            using (IDbConnection connection = driver.CreateConnection())
            {
                connection.Open();
                foreach (string sql in statements)
                {
                    IDbCommand command = connection.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void Explore()
        {
            string database = "dcg_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Driver master = DriverFactory.GetDriver(MsSqlLocation + "master");
            Run(master, "CREATE DATABASE " + database);
            Driver driver = DriverFactory.GetDriver(MsSqlLocation + database);
            Run(driver,
                "CREATE TABLE dcg_item (ItemID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(50) NOT NULL, Price decimal(10,2))",
                "CREATE TABLE dcg_note (Body nvarchar(200), Created datetime)");
            string root = "/tmp/gen7/" + database + "\\";
            CodeGen gen = new CodeGen(driver);
            gen.SPPrefix = "pro_";
            gen.DALNameSpace = "BOL";
            gen.TableName = "dcg_item";
            gen.AutoIncColumn = "ItemID";
            Console.WriteLine("BOLcs " + gen.SaveBOL(root, false, false));
            Console.WriteLine("BOLvb " + gen.SaveBOL(root, true, false));
            Console.WriteLine("DALcs " + gen.SaveDAL(root, false, false, false));
            Console.WriteLine("DALdll " + gen.SaveDAL(root, false, true, false));
            Console.WriteLine("BOLdll " + gen.SaveBOL(root, false, true));
            Console.WriteLine("SP " + gen.SaveSP());
            Console.WriteLine("SP2 " + gen.SaveSP());
            gen.TableName = "dcg_note";
            gen.AutoIncColumn = "";
            Console.WriteLine("BOLcs " + gen.SaveBOL(root, false, false));
            Console.WriteLine("SP " + gen.SaveSP());
            Console.WriteLine("BOLdll-nokey " + gen.SaveBOL(root, false, true));
            gen.GenerateSaveNotInsertUpdate = true;
            Console.WriteLine("BOLdll-nokey-save " + gen.SaveBOL(root, false, true));
            gen.TableName = "dcg_item";
            gen.AutoIncColumn = "ItemID";
            Console.WriteLine("SPsave " + gen.SaveSP());
            Console.WriteLine("BOLdll-save " + gen.SaveBOL(root, false, true));
            Console.WriteLine(Environment.CurrentDirectory);
            gen.GenerateSaveNotInsertUpdate = false;
            Console.WriteLine("SPins " + gen.SaveSP());
            using (SqlConnection c = (SqlConnection)driver.CreateConnection())
            {
                c.Open();
                foreach (string sp in new[]{"pro_dcg_item_insert","pro_dcg_item_insert"}) {
                SqlCommand cmd = new SqlCommand(sp, c);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter p = cmd.Parameters.AddWithValue("@pItemID", 0); p.Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@pName", "n1");
                cmd.Parameters.AddWithValue("@pPrice", 2.5m);
                try { cmd.ExecuteNonQuery(); Console.WriteLine("ins id " + p.Value); } catch (Exception e) { Console.WriteLine("INSERR " + e.Message); }
                }
                SqlCommand q = new SqlCommand("select name from sysobjects where xtype='P' order by name", c);
                using (var r = q.ExecuteReader()) while (r.Read()) Console.WriteLine("PROC " + r[0]);
                q = new SqlCommand("select * from AppIdentity", c);
                using (var r = q.ExecuteReader()) while (r.Read()) Console.WriteLine("APPID " + r[0] + " " + r[3]);
                q = new SqlCommand("select ItemID, Name from dcg_item", c);
                using (var r = q.ExecuteReader()) while (r.Read()) Console.WriteLine("ROW " + r[0] + " " + r[1]);
                SqlCommand u = new SqlCommand("pro_dcg_item_update", c); u.CommandType = CommandType.StoredProcedure;
                u.Parameters.AddWithValue("@pItemID", 1); u.Parameters.AddWithValue("@pName", "n2"); u.Parameters.AddWithValue("@pPrice", 3m);
                try { u.ExecuteNonQuery(); } catch (Exception e) { Console.WriteLine("UPDERR " + e.Message); }
                SqlCommand d = new SqlCommand("pro_dcg_item_delete", c); d.CommandType = CommandType.StoredProcedure;
                d.Parameters.AddWithValue("@pItemID", 2);
                try { d.ExecuteNonQuery(); } catch (Exception e) { Console.WriteLine("DELERR " + e.Message); }
                q = new SqlCommand("select ItemID, Name from dcg_item", c);
                using (var r = q.ExecuteReader()) while (r.Read()) Console.WriteLine("ROW2 " + r[0] + " " + r[1]);
            }
        }
    }
}
