using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
namespace GuitarChords.Properties
{
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if(object.ReferenceEquals(resourceMan,null))
        {
          ResourceManager manager = new ResourceManager("GuitarChords.Properties.Resources",typeof(Resources).Assembly);
          resourceMan = manager;
        }
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    internal static Bitmap AboutBackground
    {
      get
      {
        object obj = ResourceManager.GetObject("AboutBackground",resourceCulture);
        return (Bitmap)obj;
      }
    }

    internal static Bitmap Background
    {
      get
      {
        object obj = ResourceManager.GetObject("Background",resourceCulture);
        return (Bitmap)obj;
      }
    }

    internal static byte[] beat
    {
      get
      {
        object obj = ResourceManager.GetObject("beat",resourceCulture);
        return (byte[])obj;
      }
    }

    internal static byte[] GuitarChords
    {
      get
      {
        object obj = ResourceManager.GetObject("GuitarChords",resourceCulture);
        return (byte[])obj;
      }
    }

    internal static byte[] nobeat
    {
      get
      {
        object obj = ResourceManager.GetObject("nobeat",resourceCulture);
        return (byte[])obj;
      }
    }
  }
}
