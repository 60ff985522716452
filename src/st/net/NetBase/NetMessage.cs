/*
 * Defines message types that convert between a byte array and typed fields. Each class derives
 * from Pt and sets its own message Id in the constructor. createNew returns a blank instance of
 * the same type, so a caller holding one instance can make fresh ones to decode into. fromBinary
 * builds a ByteReader over the bytes and reads fields in a fixed order, and toBinary builds a
 * ByteWriter, writes the same fields in the same order and returns writer.data. Lists travel as a
 * ushort count followed by that many elements, and each element reads from or writes to the shared
 * reader or writer.
 */
using System.Net.Sockets;
using System.Collections.Generic;
using System.Security.Cryptography;

// 全部的协议是在这里
namespace st.net.NetBase
{ 
	/*
	 pt_abddart_activity_d155*/
	public class pt_abddart_activity_d155 : Pt
	{
		/// <summary>
		/// The field initializer keeps the list non-null, so toBinary on a newly constructed
		/// instance writes a zero count and no elements.
		/// </summary>
		public List<abddart_activity_list> abddart_activity_list = new List<abddart_activity_list>();
		
		public pt_abddart_activity_d155()
		{	
			// Each class in this file assigns a different constant here, and that value is what
			// tells this message apart from the others.
			Id = 0xD155;
		}
		
		override public Pt createNew()
		{
			// Returns a new empty instance rather than this one, so decoding into the result
			// leaves this object's fields untouched.
			return new pt_abddart_activity_d155();
		}
		
		override public void fromBinary(byte[] binary)
		{
			// The reader is kept in the inherited reader field, and every read below takes the
			// next bytes from it in sequence.
			reader = new ByteReader(binary);
			// A two-byte unsigned count comes before the elements, so a body can carry at most
			// 65535 of them.
			ushort abddart_activity_list_count=reader.Read_ushort();
			// The list is replaced rather than cleared, so a second fromBinary on the same object
			// drops the earlier elements instead of appending to them.
			this.abddart_activity_list = new List<abddart_activity_list>();
			for(int i=0;i<abddart_activity_list_count;i++){
				abddart_activity_list item = new abddart_activity_list();
				// Each element reads its own fields from the same reader, so the next element
				// starts exactly where this one stopped. An element that consumes too few or too
				// many bytes shifts every read after it.
				item.fromBinary(reader);
				this.abddart_activity_list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			// The cast keeps only the low 16 bits. A list of 65537 elements gives a count of 1,
			// and because the loop also uses this count, only the first element is written.
			ushort abddart_activity_list_count=(ushort)abddart_activity_list.Count;
			// The count must be written before any element so that fromBinary's Read_ushort meets
			// it first.
			writer.write_short(abddart_activity_list_count);
			for(int i=0;i<abddart_activity_list_count;i++){
				abddart_activity_list item = abddart_activity_list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_abyss_box_d198*/
	public class pt_abyss_box_d198 : Pt
	{
		/// <summary>
		/// The body is just two uints, the scene item id followed by time, with no counts or
		/// strings.
		/// </summary>
		public uint abyss_box_scene_item_id;
		public uint time;
		
		public pt_abyss_box_d198()
		{	
			Id = 0xD198;
		}
		
		override public Pt createNew()
		{
			return new pt_abyss_box_d198();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			// Nothing on the wire labels these values, so reading time before the id would
			// silently swap them.
			this.abyss_box_scene_item_id = reader.Read_uint();
			this.time = reader.Read_uint();
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			// Uint fields go through write_int, the writer-side counterpart of the Read_uint calls
			// in fromBinary. Both methods must list the fields in the same order.
			writer.write_int(this.abyss_box_scene_item_id);
			writer.write_int(this.time);
			return writer.data;
                    }
                }
		

			/*
	 pt_acc_cost_f111*/
	public class pt_acc_cost_f111 : Pt
	{
		/// <summary>
		/// The layout is startTime, endTime, desc, picture, cost_coin, then the datas count and its
		/// elements.
		/// </summary>
		public uint startTime;
		public uint endTime;
		public string desc;
		public string picture;
		public uint cost_coin;
		public List<acc_cost_des> datas = new List<acc_cost_des>();
		
		public pt_acc_cost_f111()
		{	
			Id = 0xF111;
		}
		
		override public Pt createNew()
		{
			return new pt_acc_cost_f111();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.startTime = reader.Read_uint();
			this.endTime = reader.Read_uint();
			// Read_str consumes desc and leaves the reader where picture begins, so write_str in
			// toBinary must produce the same string layout.
			this.desc = reader.Read_str();
			this.picture = reader.Read_str();
			this.cost_coin = reader.Read_uint();
			// The list count follows cost_coin. Any field inserted before it has to be added to
			// both methods at the same position, or the count is read from the wrong bytes.
			ushort datas_count=reader.Read_ushort();
			this.datas = new List<acc_cost_des>();
			for(int i=0;i<datas_count;i++){
				acc_cost_des item = new acc_cost_des();
				item.fromBinary(reader);
				this.datas.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			// Writes the five scalar fields in exactly the order fromBinary reads them, before the
			// list.
			writer.write_int(this.startTime);
			writer.write_int(this.endTime);
			writer.write_str(this.desc);
			writer.write_str(this.picture);
			writer.write_int(this.cost_coin);
			ushort datas_count=(ushort)datas.Count;
			writer.write_short(datas_count);
			for(int i=0;i<datas_count;i++){
				acc_cost_des item = datas[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_acc_recharge_info_f10d*/
	public class pt_acc_recharge_info_f10d : Pt
	{
		/// <summary>
		/// This class begins like pt_acc_cost_f111 but has no desc or cost_coin, so the list count
		/// follows picture directly.
		/// </summary>
		public uint startTime;
		public uint endTime;
		public string picture;
		public List<acc_recharge_des> datas = new List<acc_recharge_des>();
		
		public pt_acc_recharge_info_f10d()
		{	
			Id = 0xF10D;
		}
		
		override public Pt createNew()
		{
			return new pt_acc_recharge_info_f10d();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.startTime = reader.Read_uint();
			this.endTime = reader.Read_uint();
			this.picture = reader.Read_str();
			ushort datas_count=reader.Read_ushort();
			this.datas = new List<acc_recharge_des>();
			for(int i=0;i<datas_count;i++){
				acc_recharge_des item = new acc_recharge_des();
				item.fromBinary(reader);
				this.datas.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			writer.write_int(this.startTime);
			writer.write_int(this.endTime);
			writer.write_str(this.picture);
			// As with the other lists, the count is truncated to 16 bits: 65536 elements produce a
			// count of 0, and nothing is written.
			ushort datas_count=(ushort)datas.Count;
			writer.write_short(datas_count);
			for(int i=0;i<datas_count;i++){
				acc_recharge_des item = datas[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_accept_task_response_d018*/
	public class pt_accept_task_response_d018 : Pt
	{
		/// <summary>
		/// The body is only a counted list of task_list_info, so an empty list encodes as just a
		/// zero count.
		/// </summary>
		public List<task_list_info> tasks = new List<task_list_info>();
		
		public pt_accept_task_response_d018()
		{	
			Id = 0xD018;
		}
		
		override public Pt createNew()
		{
			return new pt_accept_task_response_d018();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
		    // With a zero count the loop never runs, and tasks ends up as an empty, non-null list.
		    ushort tasks_count = reader.Read_ushort();
            this.tasks = new List<task_list_info>();
			for(int i=0;i<tasks_count;i++)
            {
				task_list_info item = new task_list_info();
				item.fromBinary(reader);
				this.tasks.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort tasks_count=(ushort)tasks.Count;
			writer.write_short(tasks_count);
			for(int i=0;i<tasks_count;i++){
				task_list_info item = tasks[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_action_list_and_data_f026*/
	public class pt_action_list_and_data_f026 : Pt
	{
		/// <summary>
		/// The list sits between two ints: action, then the id_list count and elements, then data.
		/// </summary>
		public int action;
		public List<id_list> id_list = new List<id_list>();
		public int data;
		
		public pt_action_list_and_data_f026()
		{	
			Id = 0xF026;
		}
		
		override public Pt createNew()
		{
			return new pt_action_list_and_data_f026();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.action = reader.Read_int();
			ushort id_list_count=reader.Read_ushort();
			this.id_list = new List<id_list>();
			for(int i=0;i<id_list_count;i++){
				id_list item = new id_list();
				item.fromBinary(reader);
				this.id_list.Add(item);
			}
			// data is read only after every id_list element has consumed its bytes, so its
			// position depends on each element's encoding being exact. With a count of 2, data
			// begins right after the second element's last byte.
			this.data = reader.Read_int();
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			writer.write_int(this.action);
			ushort id_list_count=(ushort)id_list.Count;
			writer.write_short(id_list_count);
			for(int i=0;i<id_list_count;i++){
				// The field and its element type share the name id_list. In this statement the
				// first id_list is the type and the indexed one is the field.
				id_list item = id_list[i];
				item.toBinary(writer);
			}
			// Written after the list to match the read order. Writing it before the loop would
			// make the receiver read part of it as the list count and misalign every later read.
			writer.write_int(this.data);
			return writer.data;
                    }
                }
		

			/*
	 pt_action_list_f014*/
	public class pt_action_list_f014 : Pt
	{
		/// <summary>
		/// Same layout as pt_action_list_and_data_f026 without the trailing data int, so the body
		/// ends after the last id_list element.
		/// </summary>
		public int action;
		public List<id_list> id_list = new List<id_list>();
		
		public pt_action_list_f014()
		{	
			Id = 0xF014;
		}
		
		override public Pt createNew()
		{
			return new pt_action_list_f014();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.action = reader.Read_int();
			ushort id_list_count=reader.Read_ushort();
			this.id_list = new List<id_list>();
			for(int i=0;i<id_list_count;i++){
				id_list item = new id_list();
				item.fromBinary(reader);
				this.id_list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			writer.write_int(this.action);
			ushort id_list_count=(ushort)id_list.Count;
			writer.write_short(id_list_count);
			for(int i=0;i<id_list_count;i++){
				// Each element writes itself into the shared writer, so elements appear back to
				// back in list order, just as fromBinary reads them.
				id_list item = id_list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_activity_success_d14a*/
	public class pt_activity_success_d14a : Pt
	{
		/// <summary>
		/// The body is a ushort count followed by item_list elements, and decoding replaces
		/// reward_list as a whole.
		/// </summary>
		public List<item_list> reward_list = new List<item_list>();
		
		public pt_activity_success_d14a()
		{	
			Id = 0xD14A;
		}
		
		override public Pt createNew()
		{
			return new pt_activity_success_d14a();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			ushort reward_list_count=reader.Read_ushort();
			this.reward_list = new List<item_list>();
			for(int i=0;i<reward_list_count;i++){
				item_list item = new item_list();
				item.fromBinary(reader);
				this.reward_list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort reward_list_count=(ushort)reward_list.Count;
			writer.write_short(reward_list_count);
			for(int i=0;i<reward_list_count;i++){
				item_list item = reward_list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_add_friend_confirm_d10a*/
	public class pt_add_friend_confirm_d10a : Pt
	{
		/// <summary>
		/// uid is a 64-bit unsigned value, read with Read_ulong and written with write_long. name
		/// follows it as a string.
		/// </summary>
		public ulong uid;
		public string name;
		
		public pt_add_friend_confirm_d10a()
		{	
			Id = 0xD10A;
		}
		
		override public Pt createNew()
		{
			return new pt_add_friend_confirm_d10a();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.uid = reader.Read_ulong();
			// name is read after uid, so the string starts right after the eight-byte value that
			// Read_ulong consumes.
			this.name = reader.Read_str();
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			writer.write_long(this.uid);
			writer.write_str(this.name);
			return writer.data;
                    }
                }
		

			/*
	 pt_all_people_info_d403*/
	public class pt_all_people_info_d403 : Pt
	{
		/// <summary>
		/// The field has the same name as its element type. The body is one counted list and
		/// nothing else.
		/// </summary>
		public List<all_people_info> all_people_info = new List<all_people_info>();
		
		public pt_all_people_info_d403()
		{	
			Id = 0xD403;
		}
		
		override public Pt createNew()
		{
			return new pt_all_people_info_d403();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			ushort all_people_info_count=reader.Read_ushort();
			this.all_people_info = new List<all_people_info>();
			for(int i=0;i<all_people_info_count;i++){
				all_people_info item = new all_people_info();
				item.fromBinary(reader);
				this.all_people_info.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort all_people_info_count=(ushort)all_people_info.Count;
			writer.write_short(all_people_info_count);
			for(int i=0;i<all_people_info_count;i++){
				all_people_info item = all_people_info[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_all_system_activity_f021*/
	public class pt_all_system_activity_f021 : Pt
	{
		/// <summary>
		/// The body holds a single counted list of system_activity_info entries.
		/// </summary>
		public List<system_activity_info> list = new List<system_activity_info>();
		
		public pt_all_system_activity_f021()
		{	
			Id = 0xF021;
		}
		
		override public Pt createNew()
		{
			return new pt_all_system_activity_f021();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			ushort list_count=reader.Read_ushort();
			this.list = new List<system_activity_info>();
			for(int i=0;i<list_count;i++){
				system_activity_info item = new system_activity_info();
				item.fromBinary(reader);
				this.list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort list_count=(ushort)list.Count;
			writer.write_short(list_count);
			for(int i=0;i<list_count;i++){
				system_activity_info item = list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_archaeology_d130*/
	public class pt_archaeology_d130 : Pt
	{
		/// <summary>
		/// Five uints in a fixed order make up a fixed-size body with no counts or strings.
		/// </summary>
		public uint archaeology_id;
		public uint archaeology_time;
		public uint refresh_time;
		public uint add_rewards_time;
		public uint add_rewards_succeed;
		
		public pt_archaeology_d130()
		{	
			Id = 0xD130;
		}
		
		override public Pt createNew()
		{
			return new pt_archaeology_d130();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.archaeology_id = reader.Read_uint();
			this.archaeology_time = reader.Read_uint();
			this.refresh_time = reader.Read_uint();
			this.add_rewards_time = reader.Read_uint();
			// add_rewards_succeed is the last value read, so any bytes after it in binary are
			// ignored here.
			this.add_rewards_succeed = reader.Read_uint();
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			writer.write_int(this.archaeology_id);
			writer.write_int(this.archaeology_time);
			writer.write_int(this.refresh_time);
			writer.write_int(this.add_rewards_time);
			writer.write_int(this.add_rewards_succeed);
			return writer.data;
                    }
                }
		

			/*
	 pt_archaeology_reward_d131*/
	public class pt_archaeology_reward_d131 : Pt
	{
		/// <summary>
		/// The field shares its name with its element type draw_item_list, and the body is one
		/// counted list.
		/// </summary>
		public List<draw_item_list> draw_item_list = new List<draw_item_list>();
		
		public pt_archaeology_reward_d131()
		{	
			Id = 0xD131;
		}
		
		override public Pt createNew()
		{
			return new pt_archaeology_reward_d131();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			ushort draw_item_list_count=reader.Read_ushort();
			this.draw_item_list = new List<draw_item_list>();
			for(int i=0;i<draw_item_list_count;i++){
				draw_item_list item = new draw_item_list();
				item.fromBinary(reader);
				this.draw_item_list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort draw_item_list_count=(ushort)draw_item_list.Count;
			writer.write_short(draw_item_list_count);
			for(int i=0;i<draw_item_list_count;i++){
				draw_item_list item = draw_item_list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_arena_guard_entourage_f031*/
	public class pt_arena_guard_entourage_f031 : Pt
	{
		/// <summary>
		/// The body holds a single counted list of guard_entourage_list elements.
		/// </summary>
		public List<guard_entourage_list> entourage_list = new List<guard_entourage_list>();
		
		public pt_arena_guard_entourage_f031()
		{	
			Id = 0xF031;
		}
		
		override public Pt createNew()
		{
			return new pt_arena_guard_entourage_f031();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			ushort entourage_list_count=reader.Read_ushort();
			this.entourage_list = new List<guard_entourage_list>();
			for(int i=0;i<entourage_list_count;i++){
				guard_entourage_list item = new guard_entourage_list();
				item.fromBinary(reader);
				this.entourage_list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort entourage_list_count=(ushort)entourage_list.Count;
			writer.write_short(entourage_list_count);
			for(int i=0;i<entourage_list_count;i++){
				guard_entourage_list item = entourage_list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_arena_info_d22a*/
	public class pt_arena_info_d22a : Pt
	{
		/// <summary>
		/// Seven ints come before two lists that share the challenge_list element type.
		/// </summary>
		public int rank;
		public int fighting;
		public int efighting;
		public int challnum;
		public int buynum;
		public int retime;
		public int inspire;
		public List<challenge_list> top_ten = new List<challenge_list>();
		/// <summary>
		/// This field shares its name with its element type, challenge_list.
		/// </summary>
		public List<challenge_list> challenge_list = new List<challenge_list>();
		
		public pt_arena_info_d22a()
		{	
			Id = 0xD22A;
		}
		
		override public Pt createNew()
		{
			return new pt_arena_info_d22a();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.rank = reader.Read_int();
			this.fighting = reader.Read_int();
			this.efighting = reader.Read_int();
			this.challnum = reader.Read_int();
			this.buynum = reader.Read_int();
			this.retime = reader.Read_int();
			this.inspire = reader.Read_int();
			// top_ten and challenge_list each carry their own ushort count. With a top_ten count
			// of 3, three elements are decoded before the next two bytes are taken as
			// challenge_list's count.
			ushort top_ten_count=reader.Read_ushort();
			this.top_ten = new List<challenge_list>();
			for(int i=0;i<top_ten_count;i++){
				challenge_list item = new challenge_list();
				item.fromBinary(reader);
				this.top_ten.Add(item);
			}
			ushort challenge_list_count=reader.Read_ushort();
			this.challenge_list = new List<challenge_list>();
			for(int i=0;i<challenge_list_count;i++){
				challenge_list item = new challenge_list();
				item.fromBinary(reader);
				this.challenge_list.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			writer.write_int(this.rank);
			writer.write_int(this.fighting);
			writer.write_int(this.efighting);
			writer.write_int(this.challnum);
			writer.write_int(this.buynum);
			writer.write_int(this.retime);
			writer.write_int(this.inspire);
			// top_ten must be written before challenge_list. Since both lists use the same element
			// type, swapping the two blocks would put each list's elements into the other field on
			// decode.
			ushort top_ten_count=(ushort)top_ten.Count;
			writer.write_short(top_ten_count);
			for(int i=0;i<top_ten_count;i++){
				challenge_list item = top_ten[i];
				item.toBinary(writer);
			}
			ushort challenge_list_count=(ushort)challenge_list.Count;
			writer.write_short(challenge_list_count);
			for(int i=0;i<challenge_list_count;i++){
				challenge_list item = challenge_list[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_arena_record_info_d22c*/
	public class pt_arena_record_info_d22c : Pt
	{
		/// <summary>
		/// The body is a counted list of arena_record elements.
		/// </summary>
		public List<arena_record> records = new List<arena_record>();
		
		public pt_arena_record_info_d22c()
		{	
			Id = 0xD22C;
		}
		
		override public Pt createNew()
		{
			return new pt_arena_record_info_d22c();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			// The count is the first value in the body, and each record then reads its own fields
			// from the shared reader.
			ushort records_count=reader.Read_ushort();
			this.records = new List<arena_record>();
			for(int i=0;i<records_count;i++){
				arena_record item = new arena_record();
				item.fromBinary(reader);
				this.records.Add(item);
			}
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			ushort records_count=(ushort)records.Count;
			writer.write_short(records_count);
			for(int i=0;i<records_count;i++){
				arena_record item = records[i];
				item.toBinary(writer);
			}
			return writer.data;
                    }
                }
		

			/*
	 pt_arena_reflush_cd_d22d*/
	public class pt_arena_reflush_cd_d22d : Pt
	{
		/// <summary>
		/// The body is a single int, cd_time, with nothing before or after it.
		/// </summary>
		public int cd_time;
		
		public pt_arena_reflush_cd_d22d()
		{	
			Id = 0xD22D;
		}
		
		override public Pt createNew()
		{
			return new pt_arena_reflush_cd_d22d();
		}
		
		override public void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			this.cd_time = reader.Read_int();
									}
                    
                    override public byte[] toBinary()
                    {
                        writer = new ByteWriter();
			// The one field is written through write_int, matching the Read_int in fromBinary.
			writer.write_int(this.cd_time);
			return writer.data;
                    }
                }
        }
