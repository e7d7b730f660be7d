/*
 * test2call forwards its argument to test, whose body is empty and which carries the TestAfter
 * attribute.
 */
using UnityEngine;
using SelvaNix.MagicBox.Guide;
public class Injecttest
{
	/// <summary>
	/// 注入特征在方法执行前执行
	/// </summary>
	[TestAfter("Before")]
	public void test(ACHIVMENT_TYPE ach)
	{}
	public void test2call(ACHIVMENT_TYPE type){
		test (type);
	}
}
