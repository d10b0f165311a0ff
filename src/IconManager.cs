/*
 * Loads icons embedded beside the owning form's type and serves them as bitmaps cached in one
 * shared instance. GetBitmap fills a lazily created array indexed by IconName, calling GetIcon
 * only on a cache miss, and Dispose frees the cached bitmaps.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Reflection;
using System.IO;

namespace UtilNET
{
	public class IconManager : System.IDisposable
	{
		private static readonly string iconFolderName = "Icons";

		private static IconManager instance = null;
		private Form owningForm;
		private Bitmap[] bitmaps;

		private IconManager( Form form )
		{
			this.owningForm = form;
		}

		/// <summary>
		/// The form from the first call fixes resource lookup; forms passed in later calls are
		/// ignored.
		/// </summary>
		public static IconManager GetInstance(Form form)
		{
			if (instance == null)
			{
				instance = new IconManager(form);
			}

			return instance;
		}

		public int IconCount
		{
			get { return Enum.GetNames(typeof(IconName)).Length; }
		}

		private Icon GetIcon(IconName iconName)
		{
			Icon icon = null;
            Stream stream = new MemoryStream();
            string extension = ".ICO";
			string icoResourceName = String.Format(@"{0}.{1}{2}",
                                       IconManager.iconFolderName,
		                               iconName.ToString(),
		                               extension);

			Type type = this.owningForm.GetType();

            // The type overload scopes the name to the form type's namespace, so IconName.X
            // resolves to "<namespace>.Icons.X.ICO".
            stream = type.Module.Assembly.GetManifestResourceStream(type, icoResourceName);

            if ( stream != null )
            {
			    icon = new Icon(stream);
			    stream.Close();
                stream.Dispose();
            }
			return icon;
		}

		public Bitmap GetBitmap(IconName iconName)
		{
			if ( this.bitmaps == null )
			{
				this.bitmaps = new Bitmap[this.IconCount];
			}
			
			// Enum values are used as array indexes, so they must run from 0 to IconCount-1.
			int index = (int)iconName;
			if ( this.bitmaps[index] == null )
			{
				Icon icon = this.GetIcon(iconName);
				// A missing resource leaves the slot null, so it is looked up again on every call.
				if ( icon != null )
				{
					this.bitmaps[index] = icon.ToBitmap();
					icon.Dispose();
				}
			}

			return this.bitmaps[index];
		}

		public void Dispose()
		{
			if ( this.bitmaps == null )
			{
				return;
			}

			for( int i = 0; i < this.IconCount; i++ )
			{
				if ( this.bitmaps[i] != null )
				{
					this.bitmaps[i].Dispose();
					// Clearing each slot lets a later GetBitmap reload the icon instead of
					// returning a disposed bitmap.
					this.bitmaps[i] = null;
				}
			}
		}
	}
}
