/*
 * Business-layer access to Hunter_gs_Basemeans records, forwarding every call to a single
 * data-layer instance of the same name. The only work done here is turning a DataSet table into a
 * typed list, which GetModelList uses after fetching with a where clause. The extension region
 * adds a name and password check used to decide whether a login succeeds.
 */
using System.Data;
using System.Collections.Generic;
using BrivaNor.Model;
namespace BrivaNor.BLL
{
	/// <summary>
	/// Hunter_gs_Basemeans
	/// </summary>
	public class Hunter_gs_Basemeans
	{
		/// <summary>
		/// One data-layer object per business object; every method below delegates to it and holds
		/// no other state.
		/// </summary>
		private readonly BrivaNor.DAL.Hunter_gs_Basemeans dal=new BrivaNor.DAL.Hunter_gs_Basemeans();
		public Hunter_gs_Basemeans()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return dal.Exists(id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(BrivaNor.Model.Hunter_gs_Basemeans model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BrivaNor.Model.Hunter_gs_Basemeans model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			return dal.Delete(id);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BrivaNor.Model.Hunter_gs_Basemeans GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<BrivaNor.Model.Hunter_gs_Basemeans> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is converted, so the data layer is
			// expected to put its rows in Tables[0].
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转成List
		/// </summary>
		public List<BrivaNor.Model.Hunter_gs_Basemeans> DataTableToList(DataTable dt)
		{
			// An empty table yields an empty list, never null, so callers can enumerate the result
			// directly.
			var emodelList = new List<BrivaNor.Model.Hunter_gs_Basemeans>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BrivaNor.Model.Hunter_gs_Basemeans model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Row mapping is done by the data layer; a row it maps to null is skipped, so
					// the list can be shorter than dt.Rows.Count.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						emodelList.Add(model);
					}
				}
			}
			return emodelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty where clause to GetList, which the data layer takes to mean no
			// filter.
			return GetList("");
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			return dal.GetListByPage(strWhere,orderby, startIndex, endIndex);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 登录是否成功
		/// </summary>
		public bool Exists(string name,string pwd)
		{
			// Overload of Exists that checks a name and password pair instead of an id; the result
			// answers whether a login succeeds.
			return dal.Exists(name,pwd);
		}
		#endregion  ExtensionMethod
	}
}
