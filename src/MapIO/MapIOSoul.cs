/*
 * Builds a read-only view of a SoulOfGraphics for map output. The constructor copies its identity,
 * text, mark and three link lists at once, while the body and soul-mate lists start empty.
 * CreateLinks fills those lists, looking up each body by unique ID in the manager's Bodies, so it
 * must run after the manager holds those bodies.
 */
using System;
using SoulLinkMap;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace MapIO {
  public class MapIOSoul {
    private MapIOManager _manager;
    private MapIOSoulList _masterList;
    private MapIOBodyList _bodyList;
    private SoulOfGraphics _baseSoul;
    private String _uniqueId;
    private String _createDateTime;
    private String _id;
    private String _tag;
    private String _message;
    private Boolean _marked;
    private MapIOSoulMateList _soulMateList;
    private LinkToList _directoryLinkList;
    private LinkToList _fileLinkList;
    private LinkToList _urlLinkList;

    public MapIOSoul(MapIOManager manager, MapIOSoulList masterList, SoulOfGraphics baseSoul) {
      _manager = manager;
      _masterList = masterList;
      _baseSoul = baseSoul;

      _bodyList = new MapIOBodyList(_manager);
      _soulMateList = new MapIOSoulMateList(_manager);
      // These empty lists are replaced in LoadFromBaseSoul by the lists from the base soul's
      // linked items.
      _directoryLinkList = new LinkToList();
      _fileLinkList = new LinkToList();
      _urlLinkList = new LinkToList();

      LoadFromBaseSoul(baseSoul);
    }

    public MapIOSoulList MasterList {
      get { return _masterList; }
    }

    public String UniqueID {
      get { return _uniqueId; }
    }
    public String CreateDateTime {
      get { return _createDateTime; }
    }
    public String ID {
      get { return _id; }
    }
    public String Tag {
      get { return _tag; }
    }
    public String Message {
      get { return _message; }
    }
    public Boolean Marked {
      get { return _marked; }
    }
    public MapIOSoulMateList SoulMateList {
      get { return _soulMateList; }
    }
    public MapIOBodyList BodyList {
      get { return _bodyList; }
    }
    public MapIOBody FirstBody {
      // Holds a body only after CreateLinks has filled the list.
      get { return _bodyList.Values[0]; }
    }
    public LinkToList DirectoryLinkList {
      get { return _directoryLinkList; }
    }
    public LinkToList FileLinkList {
      get { return _fileLinkList; }
    }
    public LinkToList UrlLinkList {
      get { return _urlLinkList; }
    }


    private void LoadFromBaseSoul(SoulOfGraphics baseSoul) {
      _uniqueId = baseSoul.UniqueID;
      _createDateTime = baseSoul.CreateDateTime;
      _id = baseSoul.ID;
      _tag = baseSoul.Tag;
      _message = baseSoul.Message;
      _marked = baseSoul.Marked;
      _directoryLinkList = baseSoul.BodyLinkedItems.DirectoryList();
      _fileLinkList = baseSoul.BodyLinkedItems.FileList();
      _urlLinkList = baseSoul.BodyLinkedItems.UrlList();
    }

    public void CreateLinks() {
      foreach (IGraphicsBase graphics in _baseSoul.BodyList) {
        // The body is keyed by its unique ID and taken from the manager, not built here.
        _bodyList.Add(graphics.UniqueID, _manager.Bodies[graphics.UniqueID]);
      }

      foreach (SoulMate actor in _baseSoul.SoulMateList) {
        // Each mate gets a wrapper that points back to this soul, keyed by the mate's soul unique
        // ID.
        _soulMateList.Add(actor.Soul.UniqueID, new MapIOSoulMate(_manager, this, actor));
      }
    }
  }

}
