/*
 * Declares members for requesting JSON, parsing it into a dictionary, reading integer values by
 * counter key, and returning the last exception.
 */
using System;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels.Engines.SamsungJson
{
	public interface ISamsungJsonEngine
	{
		bool RequestJson();
		bool ParseJsonToDictionary();
		int GetIntValue(string counterKey);
		Exception GetLastError();
	}
}
