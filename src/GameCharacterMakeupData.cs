/*
 * Identifies one makeup choice by its category and an index within that category.
 */
using UnityEngine;

public class GameCharacterMakeupData {
	public ZenmeNia.TallenorMakeupCategory m_CurMakeupCategory;
	public int m_Index;

	public GameCharacterMakeupData (){
	}

	public GameCharacterMakeupData(ZenmeNia.TallenorMakeupCategory pCategory,int pIndex){
		m_CurMakeupCategory = pCategory;
		m_Index = pIndex;
	}

	public string ID
	{
		get{
			// D3 pads to at least three digits, so index 7 gives "Category_007", while 1234 stays
			// whole.
			return string.Format("{0}_{1:D3}",m_CurMakeupCategory,m_Index);
		}
	}
}
