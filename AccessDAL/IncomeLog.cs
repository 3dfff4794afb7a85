/*
 * Keeps income totals per period in the IncomeLog table and reports them summed over years,
 * quarters, months, weeks or days. Each row is keyed by the five columns TimeYear, TimeQuarter,
 * TimeMonth, TimeWeek and TimeDay. Operate is the entry point: it uses IsExist to decide whether
 * to insert a new row for a period or add the amounts onto the existing one. The Get*Table methods
 * run a grouped SQL aggregate, optionally filtered by a raw Where fragment, and sort the result in
 * memory when an order expression is given.
 */
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Data.OleDb;
using DBUtility;

namespace AccessDAL
{
    public class IncomeLog
    {
        /// <summary>
        /// Inserts or updates by period: if a row with the same five period values exists, Edit
        /// adds this model's money onto it; otherwise Add inserts it. Example: a stored device
        /// income of 10 plus a model carrying 3 ends at 13, while the first call for a new day
        /// stores 3. Returns the helper result of whichever branch ran.
        /// </summary>
        public int Operate(Model.IncomeLog model)
        {
            if (IsExist(model))
            {
                return Edit(model);
            }
            else
            {
                return Add(model);
            }
        }

        /// <summary>
        /// Matches on all five period columns together, so two models that differ only in TimeWeek
        /// count as different periods. IncomeTime and the money columns play no part in the match.
        /// </summary>
        public bool IsExist(Model.IncomeLog model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select Count(*) From IncomeLog ");
            sql.Append("Where ");
            sql.Append("TimeYear = @TimeYear ");
            sql.Append("And ");
            sql.Append("TimeQuarter = @TimeQuarter ");
            sql.Append("And ");
            sql.Append("TimeMonth = @TimeMonth ");
            sql.Append("And ");
            sql.Append("TimeWeek = @TimeWeek ");
            sql.Append("And ");
            sql.Append("TimeDay = @TimeDay ");

            OleDbParameter[] param ={
                                    new OleDbParameter("@TimeYear",model.TimeYear),
                                    new OleDbParameter("@TimeQuarter",model.TimeQuarter),
                                    new OleDbParameter("@TimeMonth",model.TimeMonth),
                                    new OleDbParameter("@TimeWeek",model.TimeWeek),
                                    new OleDbParameter("@TimeDay",model.TimeDay)
                                    };
            return DbHelperAccess.ExecuteScalar(sql.ToString(), CommandType.Text, param) > 0;
        }

        /// <summary>
        /// Inserts a full row, with IncomeTime sent as text in year-month-day 24-hour form.
        /// TotalIncomeMoney is stored as given, not computed from the other two amounts.
        /// </summary>
        public int Add(Model.IncomeLog model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Insert into [IncomeLog] ");
            sql.Append("(TimeYear,TimeQuarter,TimeMonth,TimeWeek,TimeDay,IncomeTime,DeviceIncomeMoney,CommodityIncomeMoney,TotalIncomeMoney) ");
            sql.Append("Values(@TimeYear,@TimeQuarter,@TimeMonth,@TimeWeek,@TimeDay,@IncomeTime,@DeviceIncomeMoney,@CommodityIncomeMoney,@TotalIncomeMoney)");

            OleDbParameter[] param ={
                                    new OleDbParameter("@TimeYear",model.TimeYear),
                                    new OleDbParameter("@TimeQuarter",model.TimeQuarter),
                                    new OleDbParameter("@TimeMonth",model.TimeMonth),
                                    new OleDbParameter("@TimeWeek",model.TimeWeek),
                                    new OleDbParameter("@TimeDay",model.TimeDay),
                                    new OleDbParameter("@IncomeTime",model.IncomeTime.ToString("yyyy-MM-dd HH:mm:ss")),
                                    new OleDbParameter("@DeviceIncomeMoney",model.DeviceIncomeMoney),
                                    new OleDbParameter("@CommodityIncomeMoney",model.CommodityIncomeMoney),
                                    new OleDbParameter("@TotalIncomeMoney",model.TotalIncomeMoney)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Each money column becomes its stored value plus the model's value, so amounts accumulate
        /// rather than replace. IncomeTime is not changed, so it keeps the time of the first insert
        /// for that period.
        /// </summary>
        public int Edit(Model.IncomeLog model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update [IncomeLog] ");
            sql.Append("Set DeviceIncomeMoney = DeviceIncomeMoney + @DeviceIncomeMoney,CommodityIncomeMoney = CommodityIncomeMoney + @CommodityIncomeMoney,TotalIncomeMoney = TotalIncomeMoney + @TotalIncomeMoney ");
            sql.Append("Where ");
            sql.Append("TimeYear = @TimeYear ");
            sql.Append("And ");
            sql.Append("TimeQuarter = @TimeQuarter ");
            sql.Append("And ");
            sql.Append("TimeMonth = @TimeMonth ");
            sql.Append("And ");
            sql.Append("TimeWeek = @TimeWeek ");
            sql.Append("And ");
            sql.Append("TimeDay = @TimeDay ");

            // OLE DB binds by position, so the three money values come first and the five period
            // values after, matching the placeholder order in Set and then Where.
            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceIncomeMoney",model.DeviceIncomeMoney),
                                    new OleDbParameter("@CommodityIncomeMoney",model.CommodityIncomeMoney),
                                    new OleDbParameter("@TotalIncomeMoney",model.TotalIncomeMoney),
                                    new OleDbParameter("@TimeYear",model.TimeYear),
                                    new OleDbParameter("@TimeQuarter",model.TimeQuarter),
                                    new OleDbParameter("@TimeMonth",model.TimeMonth),
                                    new OleDbParameter("@TimeWeek",model.TimeWeek),
                                    new OleDbParameter("@TimeDay",model.TimeDay)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Daily report: sums the three money columns per year, month and day, labelling each group
        /// by joining those columns with literal text. Only the commodity sum is rounded to two
        /// decimals.
        /// </summary>
        public DataTable GetNYRTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select ");
            sql.Append("(TimeYear + '年' + TimeMonth + '月' + TimeDay + '日') as 时间,");
            sql.Append("SUM(DeviceIncomeMoney) as 设备收入,");
            sql.Append("ROUND(SUM(CommodityIncomeMoney),2) as 商品收入, ");
            sql.Append("SUM(TotalIncomeMoney) as 总计收入 ");
            sql.Append("From IncomeLog ");
            // strWhere filters IncomeLog rows before grouping, so it must name table columns such
            // as TimeYear, not the result's alias columns.
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
                sql.Append(strWhere + " ");
            }
            sql.Append("Group By TimeYear,TimeMonth,TimeDay");

            // No Order By is sent; any ordering happens on the returned DataTable.
            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            // filedOrder is a DataView sort expression over the result's alias columns, such as a
            // column name followed by DESC, and ToTable copies the rows in that order into a new
            // table. The label column is text, so sorting by it compares characters: a group
            // numbered 10 sorts ahead of one numbered 2 in the same position.
            if (!string.IsNullOrEmpty(filedOrder))
            {
                DataView dv = dt.DefaultView;
                dv.Sort = filedOrder;

                dt = dv.ToTable();
            }

            return dt;
        }

        /// <summary>
        /// Weekly variant grouped by year and TimeWeek only, so rows from different months that
        /// share a week number fall into one group.
        /// </summary>
        public DataTable GetNZTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select ");
            sql.Append("(TimeYear + '年 第' + TimeWeek + '周') as 时间,");
            sql.Append("SUM(DeviceIncomeMoney) as 设备收入,");
            sql.Append("ROUND(SUM(CommodityIncomeMoney),2) as 商品收入, ");
            sql.Append("SUM(TotalIncomeMoney) as 总计收入 ");
            sql.Append("From IncomeLog ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
                sql.Append(strWhere + " ");
            }
            sql.Append("Group By TimeYear,TimeWeek");

            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            if (!string.IsNullOrEmpty(filedOrder))
            {
                DataView dv = dt.DefaultView;
                dv.Sort = filedOrder;

                dt = dv.ToTable();
            }

            return dt;
        }

        /// <summary>
        /// Monthly variant grouped by year and TimeMonth; quarter, week and day values are summed
        /// across.
        /// </summary>
        public DataTable GetNYTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select ");
            sql.Append("(TimeYear + '年 第' + TimeMonth + '月') as 时间,");
            sql.Append("SUM(DeviceIncomeMoney) as 设备收入,");
            sql.Append("ROUND(SUM(CommodityIncomeMoney),2) as 商品收入, ");
            sql.Append("SUM(TotalIncomeMoney) as 总计收入 ");
            sql.Append("From IncomeLog ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
                sql.Append(strWhere + " ");
            }
            sql.Append("Group By TimeYear,TimeMonth");

            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            if (!string.IsNullOrEmpty(filedOrder))
            {
                DataView dv = dt.DefaultView;
                dv.Sort = filedOrder;

                dt = dv.ToTable();
            }

            return dt;
        }

        /// <summary>
        /// Quarterly variant grouped by year and TimeQuarter.
        /// </summary>
        public DataTable GetNJTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select ");
            sql.Append("(TimeYear + '年 第' + TimeQuarter + '季') as 时间,");
            sql.Append("SUM(DeviceIncomeMoney) as 设备收入,");
            sql.Append("ROUND(SUM(CommodityIncomeMoney),2) as 商品收入, ");
            sql.Append("SUM(TotalIncomeMoney) as 总计收入 ");
            sql.Append("From IncomeLog ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
                sql.Append(strWhere + " ");
            }
            sql.Append("Group By TimeYear,TimeQuarter");

            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            if (!string.IsNullOrEmpty(filedOrder))
            {
                DataView dv = dt.DefaultView;
                dv.Sort = filedOrder;

                dt = dv.ToTable();
            }

            return dt;
        }

        /// <summary>
        /// Yearly variant: one row per TimeYear with that year's sums.
        /// </summary>
        public DataTable GetNTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select ");
            sql.Append("(TimeYear + '年') as 时间,");
            sql.Append("SUM(DeviceIncomeMoney) as 设备收入,");
            sql.Append("ROUND(SUM(CommodityIncomeMoney),2) as 商品收入, ");
            sql.Append("SUM(TotalIncomeMoney) as 总计收入 ");
            sql.Append("From IncomeLog ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
                sql.Append(strWhere + " ");
            }
            sql.Append("Group By TimeYear");

            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            if (!string.IsNullOrEmpty(filedOrder))
            {
                DataView dv = dt.DefaultView;
                dv.Sort = filedOrder;

                dt = dv.ToTable();
            }

            return dt;
        }
    }
}
