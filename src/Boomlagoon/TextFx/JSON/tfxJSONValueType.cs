/*
 * Lists the kinds of value a parsed JSON node can hold.
 */
using System;

namespace Boomlagoon.TextFx.JSON
{
	public enum tfxJSONValueType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
		Null
	}
}
