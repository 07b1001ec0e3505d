/*
 * Keeps one shared id-to-text dictionary behind GetInstance. Get throws until Init has marked the
 * map ready, then returns the stored text, or an empty string for an unknown id.
 */
namespace REX.Manager
{
  using System.Collections.Generic;

  public class LangMap
  {
    static LangMap instance;
    static Dictionary<string, string> map;
    static bool init_done;
    /// <summary>
    /// Each new instance replaces the static map.
    /// </summary>
    public LangMap() {
      map = new Dictionary<string, string>();
    }
    public static LangMap GetInstance()
    {
      if (instance == null) { instance = new LangMap(); }
      return instance;
    }
    public void Init(List<string> ar)
    {
      init_done = true;
    }

    public string Get(string id)
    {
      if ( (false == init_done) || (null == instance) )
      {
        throw new System.Exception("Lang map not initialized!");
      }

      if (map.ContainsKey(id))
      {
        return map[id];
      }
      
      return "";
    }

    public Dictionary<string, string> GetAll()
    {
      return map;
    }
  }// class
};
