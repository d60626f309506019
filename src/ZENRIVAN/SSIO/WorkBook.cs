/*
 * A list of sheets that can be found by name (first match or null) and printed as each sheet's tab
 * text followed by four newlines.
 */
using System.Collections.Generic;

namespace ZENRIVAN.SSIO
{
	public class WorkBook : List<Sheet>
	{
		public string to_tabString()
		{
			return _to_tabString();
		}

		public Sheet get_Sheet(string _key)
		{
			return _get_Sheet (_key);
		}
		public string _to_tabString()
		{
			string tabString = string.Empty;
			foreach (Sheet _sheet in this)
			{
				tabString += _sheet.to_tabString ();
				tabString += "\n\n\n\n";
			}

			return tabString;
		}

		private Sheet _get_Sheet(string _key)
		{
			foreach (Sheet _sheet in this)
			{
				if (_sheet.Name == _key)
					return _sheet;
			}

			return null;
		}
	}
}
