/*
 * Read-only city record that exposes its name, weather station and coordinates from stored fields.
 * The time zone is not read from a field but is computed on each access by passing latitude and
 * longitude to Module1.oly.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal class CityProxy : APIObjectProxy
  {
    string m_name;
    string m_station;
    double m_longitude;
    double m_latitude;
    double m_timeZone;
    public string Name
    {
      get
      {
        return m_name;
      }
    }
    public string WeatherStation
    {
      get
      {
        return m_station;
      }
    }
    public double Latitude
    {
      get
      {
        return m_latitude;
      }
    }
    public double Longitude
    {
      get
      {
        return m_longitude;
      }
    }
    public double TimeZone
    {
      get
      {
        return global::Module1.oly(m_latitude, m_longitude);
      }
    }
  } // internal class CityProxy : APIObjectProxy
}
