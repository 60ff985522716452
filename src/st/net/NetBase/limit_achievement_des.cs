/*
 * Bundles four count-prefixed lists of limited achievement records: daily, own, total and ranking.
 * fromBinary reads each count as a ushort and then that many elements through each element's own
 * fromBinary, and toBinary writes them back in the identical order, so the two methods must change
 * together. There are no other fields, so an object whose lists are all empty encodes as four zero
 * counts.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class limit_achievement_des
	{
		/// <summary>
		/// Initialised to empty lists, so toBinary works on a new object without a prior read.
		/// </summary>
		public List<limit_achievement_day_des> day_list = new List<limit_achievement_day_des>();
		public List<limit_achievement_own_des> own_list = new List<limit_achievement_own_des>();
		public List<limit_achievement_total_des> total_list = new List<limit_achievement_total_des>();
		public List<limit_achievement_ranking_des> rank_list = new List<limit_achievement_ranking_des>();

		public limit_achievement_des()
		{
		}

		/// <summary>
		/// Each list is replaced, not appended to, so a reused instance holds only the newly read
		/// entries.
		/// </summary>
		public void fromBinary(ByteReader reader)
		{
			ushort day_list_count = reader.Read_ushort();
			this.day_list = new List<limit_achievement_day_des>();
			for (int i = 0; i < day_list_count; i++)
			{
				limit_achievement_day_des day_list_item = new limit_achievement_day_des();
				day_list_item.fromBinary(reader);
				this.day_list.Add(day_list_item);
			}
			ushort own_list_count = reader.Read_ushort();
			this.own_list = new List<limit_achievement_own_des>();
			for (int i = 0; i < own_list_count; i++)
			{
				limit_achievement_own_des own_list_item = new limit_achievement_own_des();
				own_list_item.fromBinary(reader);
				this.own_list.Add(own_list_item);
			}
			ushort total_list_count = reader.Read_ushort();
			this.total_list = new List<limit_achievement_total_des>();
			for (int i = 0; i < total_list_count; i++)
			{
				limit_achievement_total_des total_list_item = new limit_achievement_total_des();
				total_list_item.fromBinary(reader);
				this.total_list.Add(total_list_item);
			}
			ushort rank_list_count = reader.Read_ushort();
			this.rank_list = new List<limit_achievement_ranking_des>();
			for (int i = 0; i < rank_list_count; i++)
			{
				limit_achievement_ranking_des rank_list_item = new limit_achievement_ranking_des();
				rank_list_item.fromBinary(reader);
				this.rank_list.Add(rank_list_item);
			}
		}

		public void toBinary(ByteWriter writer)
		{
			// The ushort cast wraps past 65,535 and the loop bound is the wrapped value, so the
			// written count always matches the number of elements written.
			ushort day_list_count = (ushort)this.day_list.Count;
			writer.write_short(day_list_count);
			for (int i = 0; i < day_list_count; i++)
			{
				this.day_list[i].toBinary(writer);
			}
			ushort own_list_count = (ushort)this.own_list.Count;
			writer.write_short(own_list_count);
			for (int i = 0; i < own_list_count; i++)
			{
				this.own_list[i].toBinary(writer);
			}
			ushort total_list_count = (ushort)this.total_list.Count;
			writer.write_short(total_list_count);
			for (int i = 0; i < total_list_count; i++)
			{
				this.total_list[i].toBinary(writer);
			}
			ushort rank_list_count = (ushort)this.rank_list.Count;
			writer.write_short(rank_list_count);
			for (int i = 0; i < rank_list_count; i++)
			{
				this.rank_list[i].toBinary(writer);
			}
		}
	}
}
