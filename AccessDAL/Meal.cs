/*
 * Stores and loads meal definitions in the Access table Meal through DbHelperAccess. The two
 * IsExist overloads run a Count(*) query and report whether a meal name is already taken, one for
 * new meals and one for edits. Add, Edit and Del each send a single parameterized statement, while
 * GetModel and GetTable read rows back either as a Model.Meal or as a DataTable. Nothing is held
 * between calls, so a caller can check for a duplicate name with IsExist before calling Add or
 * Edit.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;//Please add references
namespace AccessDAL
{
	/// <summary>
	/// 数据访问类:Meal
	/// </summary>
	public class Meal
	{
		/// <summary>
		/// 检查重复
		/// </summary>
		public bool IsExist(string MealName)
		{
			// Counts meals with exactly this name; any count above zero means the name is taken.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select Count(*) From Meal ");
			strSql.Append("Where ");
			strSql.Append("MealName = @MealName");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MealName", MealName)			};

			return DbHelperAccess.ExecuteScalar(strSql.ToString(),CommandType.Text,parameters) > 0;
		}
        /// <summary>
		/// 检查重复
		/// </summary>
		public bool IsExist(int MealID, string MealName)
		{
			// Leaves out the meal's own row, so saving meal 4 under its current name "A" counts 0
			// and returns false. The check is true only when another meal already uses that name.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select Count(*) From Meal ");
			strSql.Append("Where ");
            strSql.Append("MealID <> @MealID ");
            strSql.Append("And ");
			strSql.Append("MealName = @MealName");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MealID", MealID),
					new OleDbParameter("@MealName", MealName)			};

			return DbHelperAccess.ExecuteScalar(strSql.ToString(),CommandType.Text,parameters) > 0;
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.Meal model)
		{
			// MealID is not inserted, so the table assigns it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Insert into [Meal] ");
			strSql.Append("(MealName,FirstMinute,FirstN,MealVantages,IsHasDecimal,MealRule,CreateTime) ");
			strSql.Append("Values(@MealName,@FirstMinute,@FirstN,@MealVantages,@IsHasDecimal,@MealRule,@CreateTime)");
			// The parameter order must match the Values list because OleDb binds by position.
			// CreateTime is sent as "yyyy-MM-dd HH:mm:ss" text.
			OleDbParameter[] parameters = {
					new OleDbParameter("@MealName", model.MealName),
					new OleDbParameter("@FirstMinute", model.FirstMinute),
					new OleDbParameter("@FirstN", model.FirstN),
					new OleDbParameter("@MealVantages", model.MealVantages),
					new OleDbParameter("@IsHasDecimal", model.IsHasDecimal),
					new OleDbParameter("@MealRule", model.MealRule),
					new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Edit(Model.Meal model)
		{
			// CreateTime is not in the Set list, so an edit never changes it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update [Meal] ");
			strSql.Append("Set MealName = @MealName,FirstMinute = @FirstMinute,FirstN = @FirstN,MealVantages = @MealVantages,IsHasDecimal = @IsHasDecimal,MealRule = @MealRule ");
			strSql.Append("Where MealID = @MealID");
			// MealID comes last to line up with the Where placeholder that follows the six Set
			// placeholders.
			OleDbParameter[] parameters = {
					new OleDbParameter("@MealName", model.MealName),
					new OleDbParameter("@FirstMinute", model.FirstMinute),
					new OleDbParameter("@FirstN", model.FirstN),
					new OleDbParameter("@MealVantages", model.MealVantages),
					new OleDbParameter("@IsHasDecimal", model.IsHasDecimal),
					new OleDbParameter("@MealRule", model.MealRule),
					new OleDbParameter("@MealID", model.MealID)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Del(int MealID)
		{
			// Deletes by MealID only and does not check whether any member still refers to the
			// meal.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Delete From [Meal] ");
			strSql.Append("Where MealID = @MealID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MealID", MealID)			};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Meal GetModel(int MealID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From Meal ");
			strSql.Append("Where ");
			strSql.Append("MealID = @MealID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MealID", MealID)			};

			DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,parameters);
			// With no matching row the method returns null rather than an empty model.
			if(ds.Tables[0].Rows.Count > 0)
			{
				Model.Meal model=new Model.Meal();
				// Empty text, which is how DBNull converts, skips the field and leaves the model's
				// default. The int.Parse calls throw if FirstMinute, FirstN or MealVantages hold
				// text that is not an integer.
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealID"].ToString()))
				{
					model.MealID=int.Parse(ds.Tables[0].Rows[0]["MealID"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealName"].ToString()))
				{
					model.MealName=ds.Tables[0].Rows[0]["MealName"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["FirstMinute"].ToString()))
				{
					model.FirstMinute=int.Parse(ds.Tables[0].Rows[0]["FirstMinute"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["FirstN"].ToString()))
				{
					model.FirstN=int.Parse(ds.Tables[0].Rows[0]["FirstN"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealVantages"].ToString()))
				{
					model.MealVantages=int.Parse(ds.Tables[0].Rows[0]["MealVantages"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsHasDecimal"].ToString()))
				{
					// Only the exact text "True", which is how a bool column converts, sets the
					// flag; any other non-empty value clears it.
					if(ds.Tables[0].Rows[0]["IsHasDecimal"].ToString().Trim()=="True")
					{
						model.IsHasDecimal=true;
					}
					else
					{
						model.IsHasDecimal=false;
					}
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealRule"].ToString()))
				{
					model.MealRule=ds.Tables[0].Rows[0]["MealRule"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CreateTime"].ToString()))
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString().Trim());
				}
				return model;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetTable(string strWhere, string filedOrder)
		{
			// The filter and order text go into the SQL unchanged, and null or empty values leave
			// out the Where and Order By clauses.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From [Meal] ");
			if(!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append("Where ");
				strSql.Append(strWhere+" ");
			}
			if(!string.IsNullOrEmpty(filedOrder))
			{
				strSql.Append("Order By ");
				strSql.Append(filedOrder );
			}
			return DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,null).Tables[0];
		}

	}
}
