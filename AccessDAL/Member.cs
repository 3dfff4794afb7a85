/*
 * Keeps member accounts in the Access table Member through DbHelperAccess, keyed by a
 * caller-supplied string MemberID. Add creates a member and Edit overwrites all of a member's
 * editable fields. AddAmount and EditVantages instead change balances in place inside the SQL,
 * relative to the stored values. IsExist, GetModel and GetTable read data back, with GetModel
 * mapping a single row to a Model.Member. No state is shared between calls; each method runs one
 * statement on its own.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;//Please add references
namespace AccessDAL
{
	/// <summary>
	/// 数据访问类:Member
	/// </summary>
	public class Member
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool IsExist(string MemberID)
		{
			// Counts rows with this MemberID, so true means the id is already used and Add would
			// give the same key a second time.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select Count(*) From Member ");
			strSql.Append("Where ");
			strSql.Append("MemberID = @MemberID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MemberID", MemberID)			};

			return DbHelperAccess.ExecuteScalar(strSql.ToString(),CommandType.Text,parameters) > 0;
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.Member model)
		{
			// The MemberID comes from the caller, not the database. LastRechargeTime is not
			// inserted, so it stays empty until a recharge or an Edit sets it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Insert into [Member] ");
			strSql.Append("(MemberID,MemberName,MemberNumber,MemberPhone,MemberAddress,MenberMealID,MemberVantages,TotalRechargeAmount,ResidualAmountOfRecharge,CreateTime) ");
			strSql.Append("Values(@MemberID,@MemberName,@MemberNumber,@MemberPhone,@MemberAddress,@MenberMealID,@MemberVantages,@TotalRechargeAmount,@ResidualAmountOfRecharge,@CreateTime)");
			// The order must follow the Values placeholders because OleDb binds by position. The
			// column name MenberMealID is used exactly as the table spells it.
			OleDbParameter[] parameters = {
					new OleDbParameter("@MemberID", model.MemberID),
					new OleDbParameter("@MemberName", model.MemberName),
					new OleDbParameter("@MemberNumber", model.MemberNumber),
					new OleDbParameter("@MemberPhone", model.MemberPhone),
					new OleDbParameter("@MemberAddress", model.MemberAddress),
					new OleDbParameter("@MenberMealID", model.MenberMealID),
					new OleDbParameter("@MemberVantages", model.MemberVantages),
					new OleDbParameter("@TotalRechargeAmount", model.TotalRechargeAmount),
					new OleDbParameter("@ResidualAmountOfRecharge", model.ResidualAmountOfRecharge),
					new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 会员充值处理
		/// </summary>
		public int AddAmount(string MemberID, double RechargeAmount)
		{
			// Changes TotalRechargeAmount and ResidualAmountOfRecharge in SQL from their stored
			// values rather than writing totals computed by the caller, so the row does not have
			// to be read first. LastRechargeTime is taken from the local clock when the call runs.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update [Member] ");
			strSql.Append("Set TotalRechargeAmount = TotalRechargeAmount + @RechargeAmount,ResidualAmountOfRecharge = ResidualAmountOfRecharge + @RechargeAmount,LastRechargeTime = @LastRechargeTime ");
			strSql.Append("Where MemberID = @MemberID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@RechargeAmount", RechargeAmount),
					new OleDbParameter("@LastRechargeTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
					new OleDbParameter("@MemberID", MemberID)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Edit(Model.Member model)
		{
			// Overwrites every listed column, including both money totals and LastRechargeTime,
			// with the model's values. A caller therefore needs a fully loaded model, usually from
			// GetModel, or those fields are replaced by whatever the model holds.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update [Member] ");
			strSql.Append("Set MemberName = @MemberName,MemberNumber = @MemberNumber,MemberPhone = @MemberPhone,MemberAddress = @MemberAddress,MenberMealID = @MenberMealID,MemberVantages = @MemberVantages,TotalRechargeAmount = @TotalRechargeAmount,ResidualAmountOfRecharge = @ResidualAmountOfRecharge,LastRechargeTime = @LastRechargeTime ");
			strSql.Append("Where MemberID = @MemberID");
			// MemberID is last so that it lines up with the Where placeholder; every Set value
			// must keep the same order as the SQL.
			OleDbParameter[] parameters = {
					new OleDbParameter("@MemberName", model.MemberName),
					new OleDbParameter("@MemberNumber", model.MemberNumber),
					new OleDbParameter("@MemberPhone", model.MemberPhone),
					new OleDbParameter("@MemberAddress", model.MemberAddress),
					new OleDbParameter("@MenberMealID", model.MenberMealID),
					new OleDbParameter("@MemberVantages", model.MemberVantages),
					new OleDbParameter("@TotalRechargeAmount", model.TotalRechargeAmount),
					new OleDbParameter("@ResidualAmountOfRecharge", model.ResidualAmountOfRecharge),
					new OleDbParameter("@LastRechargeTime", model.LastRechargeTime.ToString("yyyy-MM-dd HH:mm:ss")),
					new OleDbParameter("@MemberID", model.MemberID)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 扣减会员积分
		/// </summary>
		public int EditVantages(string MemberID, int ConsumptionVantages)
		{
			// Subtracts in SQL with no lower limit. A balance of 10 minus 15 is stored as -5, and
			// a negative argument adds points instead.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update [Member] ");
			strSql.Append("Set MemberVantages = MemberVantages - @ConsumptionVantages ");
			strSql.Append("Where MemberID = @MemberID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ConsumptionVantages", ConsumptionVantages),
					new OleDbParameter("@MemberID", MemberID)			};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Del(string MemberID)
		{
			
			// Deletes only the member row; this method does not touch any ConsumptionLog rows that
			// carry the same MemberID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Delete From [Member] ");
			strSql.Append("Where MemberID = @MemberID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MemberID", MemberID)			};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Member GetModel(string MemberID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From Member ");
			strSql.Append("Where ");
			strSql.Append("MemberID = @MemberID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@MemberID", MemberID)			};

			// An empty result leads to the null return at the end, so callers must test for null.
			DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,parameters);
			if(ds.Tables[0].Rows.Count > 0)
			{
				Model.Member model=new Model.Member();
				// Each guard skips a null column, which converts to an empty string, and leaves
				// the model's default. MemberID, MenberMealID and the other text fields are stored
				// as trimmed strings.
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberID"].ToString()))
				{
					model.MemberID=ds.Tables[0].Rows[0]["MemberID"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberName"].ToString()))
				{
					model.MemberName=ds.Tables[0].Rows[0]["MemberName"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberNumber"].ToString()))
				{
					model.MemberNumber=ds.Tables[0].Rows[0]["MemberNumber"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberPhone"].ToString()))
				{
					model.MemberPhone=ds.Tables[0].Rows[0]["MemberPhone"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberAddress"].ToString()))
				{
					model.MemberAddress=ds.Tables[0].Rows[0]["MemberAddress"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MenberMealID"].ToString()))
				{
					model.MenberMealID=ds.Tables[0].Rows[0]["MenberMealID"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberVantages"].ToString()))
				{
					model.MemberVantages=int.Parse(ds.Tables[0].Rows[0]["MemberVantages"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TotalRechargeAmount"].ToString()))
				{
					model.TotalRechargeAmount=Convert.ToDouble(ds.Tables[0].Rows[0]["TotalRechargeAmount"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ResidualAmountOfRecharge"].ToString()))
				{
					model.ResidualAmountOfRecharge=Convert.ToDouble(ds.Tables[0].Rows[0]["ResidualAmountOfRecharge"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["LastRechargeTime"].ToString()))
				{
					// A member who has never recharged has an empty LastRechargeTime here, so the
					// model keeps its default value.
					model.LastRechargeTime=DateTime.Parse(ds.Tables[0].Rows[0]["LastRechargeTime"].ToString().Trim());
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
			// The caller's filter and order text are inserted verbatim and must already be valid
			// Access SQL; null or empty values omit those clauses.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From [Member] ");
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
