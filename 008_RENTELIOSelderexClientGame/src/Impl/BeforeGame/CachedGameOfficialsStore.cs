/*
 * Keeps a list of game official names and types, read lazily from an XML file whose path comes
 * from the client configuration, and rewrites the whole file after each change. The first GetAll
 * or Get call loads the file once. Later calls share that one in-memory list, which Add and Delete
 * change in place before writing it back sorted by name. When adding, the three goal judge types
 * are checked as one group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Contracts.BeforeGame;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
  public class CachedGameOfficialsStore : ICachedGameOfficialsStore
  {
    IClientConfiguration _ClientConfig;

    public CachedGameOfficialsStore(IClientConfiguration conf)
    {
      _ClientConfig = conf;
    }

    /// <summary>
    /// Null until the first GetAll or Get call; after that, the single cached list that every
    /// method reads and changes.
    /// </summary>
    List<GameOfficialDTO> _Persons;

    List<GameOfficialDTO> load()
    {
      var fileName = _ClientConfig.GameOfficialsFileName;
      var ret = new List<GameOfficialDTO>();

      // A missing file yields an empty list, and that list is cached, so a file created later is
      // not read by this instance.
      if (!File.Exists(fileName))
        return ret;

      try
      {
        var doc = new System.Xml.XmlDocument();
        // A null resolver stops the loader from fetching external DTDs or entities that the file
        // refers to.
        doc.XmlResolver = null;
        doc.Load(fileName);

        var personNodes = doc.SelectNodes("GameOfficialPersons/Person");

        foreach (System.Xml.XmlNode node in personNodes)
        {
          var person = GameOfficialDTO.Create(node);
          ret.Add(person);
        }


      }
      catch
      {

      }

      // If reading throws, the persons parsed before the failure are returned and cached, and the
      // error is not reported.
      return ret;
    }

    public List<GameOfficialDTO> GetAll()
    {
      if (_Persons == null)
        _Persons = load();

      return _Persons;
    }

    public List<GameOfficialDTO> GetAll(GameEnums.OfficialType type)
    {
      return GetAll().Where(x => x.Type == type).ToList();
    }

    public void Save()
    {
      var cachedOfficials = GetAll();

      var xmlStream = new System.Xml.XmlTextWriter(_ClientConfig.GameOfficialsFileName, Encoding.UTF8);

      xmlStream.WriteStartDocument();
      xmlStream.WriteStartElement("GameOfficialPersons");

      foreach (var person in cachedOfficials.OrderBy(x => x.Name))
      {
        person.Save(xmlStream);
      }

      xmlStream.WriteEndElement();
      xmlStream.WriteEndDocument();
      xmlStream.Close();



    }

    public void Delete(GameEnums.OfficialType type, string name)
    {
      var persons = GetAll();
      // Throws if more than one cached entry has this type and name. When none matches, nothing is
      // removed but the file is still rewritten.
      var person = persons.SingleOrDefault(x => x.Type == type && x.Name == name);
      persons.Remove(person);

      var xmlStream = new System.Xml.XmlTextWriter(_ClientConfig.GameOfficialsFileName, Encoding.UTF8);

      xmlStream.WriteStartDocument();
      xmlStream.WriteStartElement("GameOfficialPersons");

      foreach (var p in persons.OrderBy(x => x.Name))
      {
        p.Save(xmlStream);
      }

      xmlStream.WriteEndElement();
      xmlStream.WriteEndDocument();
      xmlStream.Close();
    }


    public void Add(GameOfficialDTO go)
    {
      if (String.IsNullOrEmpty(go.Name))
        return;

      // Goal judges are compared by name only, so a name is stored under just one goal judge type;
      // for example "A" cached as GoalJudge1 makes adding "A" as VideoGoalJudge do nothing.
      if (go.Type == GameEnums.OfficialType.GoalJudge1 || go.Type == GameEnums.OfficialType.GoalJudge2 || go.Type == GameEnums.OfficialType.VideoGoalJudge)
      {
        AddAsGoalJudge(go);
        return;
      }

      // Other types are added only when no entry has the same name and type, and each addition
      // rewrites the file.
      var ent = GetAll().SingleOrDefault(x => x.Name == go.Name && x.Type == go.Type);
      if (ent == null)
      {
        GetAll().Add(go);
        Save();
      }

    }

    void AddAsGoalJudge(GameOfficialDTO gof)
    {
      var exists = GetAll().Any(x => x.Name == gof.Name && (x.Type == GameEnums.OfficialType.GoalJudge2 || x.Type == GameEnums.OfficialType.VideoGoalJudge || x.Type == GameEnums.OfficialType.GoalJudge1));
      if (!exists)
      {
        GetAll().Add(gof);
        Save();
      }
    }

    public GameOfficialDTO Get(string name, GameEnums.OfficialType type)
    {
      if (_Persons == null)
        _Persons = load();

      return _Persons.FirstOrDefault(x => x.Name == name && x.Type == type);
    }
  }
}
