/*
 * An attribute that carries one category string, stored by its constructor.
 */
using System;

public class CategorizeClassAttribute : Attribute
{
	public string Category;

	public CategorizeClassAttribute(string category)
	{
		Category = category;
	}
}
