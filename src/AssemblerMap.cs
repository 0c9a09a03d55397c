/*
 * Keeps string field values by name. Setting the same name twice throws from Dictionary.Add, and
 * reading a name that was never set returns an empty string.
 */
using System;
using System.Collections.Generic;

namespace Sage.MINOVIO.AatrixIntegration
{
  public class AssemblerMap
  {
    protected void SetData(String fieldName, String value)
    {
      map.Add(fieldName, value);
    }

    public String GetData(String key)
    {
      String data = String.Empty;

      if (map.TryGetValue(key, out data))
      {
        return data;
      }
      return String.Empty;
    }

    private Dictionary<String, String> map = new Dictionary<String, String>();
  }
}
