/*
 * Carries a list of pet_skill_books, written as a 16-bit count and then each entry's own encoding
 * through the shared writer. fromBinary follows the same order and replaces the list. A count of
 * zero leaves an empty list rather than null.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31请求宠物技能书数据 D264
public class pt_pet_book_d264 : Pt
{	
	//宠物技能书数据
	public  List<pet_skill_books>  books = new  List<pet_skill_books> ();
	public pt_pet_book_d264()
	{
		this.Id = 53860u;
	}
	public override Pt createNew()
    {
		return new pt_pet_book_d264 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		//宠物技能书数据
		ushort _books_Length = reader.Read_ushort();
		books = new List<pet_skill_books>();
		for (int i = 0; i < _books_Length; i++)
		{
			pet_skill_books info = new pet_skill_books();
			info.fromBinary(reader);
			this.books.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		//宠物技能书数据
		ushort _books_Length = (ushort)this.books.Count;
		writer.write_short(_books_Length);
		for (int i = 0; i < _books_Length; i++)
		{
			pet_skill_books info = this.books[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
