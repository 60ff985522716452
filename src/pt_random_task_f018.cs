/*
 * Serializes eight uint fields describing a random task as a flat sequence, which fromBinary reads
 * and toBinary writes in declaration order.
 */
using st.net.NetBase;

public class pt_random_task_f018 : Pt
{
	public uint is_task;
	public uint task_id;
	public uint task1_num;
	public uint task1_status;
	public uint task2_num;
	public uint task2_status;
	public uint end_time;
	public uint is_pop;
	public pt_random_task_f018()
	{
		Id = 61464;
	}
	/// <summary>
	/// Returns a new, empty instance, so a caller holding one message can create another without
	/// sharing its fields or the reader and writer set on this one.
	/// </summary>
	public override Pt createNew()
	{
		return new pt_random_task_f018();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		is_task = reader.Read_uint();
		task_id = reader.Read_uint();
		task1_num = reader.Read_uint();
		task1_status = reader.Read_uint();
		task2_num = reader.Read_uint();
		task2_status = reader.Read_uint();
		end_time = reader.Read_uint();
		is_pop = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(is_task);
		writer.write_int(task_id);
		writer.write_int(task1_num);
		writer.write_int(task1_status);
		writer.write_int(task2_num);
		writer.write_int(task2_status);
		writer.write_int(end_time);
		writer.write_int(is_pop);
		return writer.data; 
	}
}
