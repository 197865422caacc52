/*
 * Managed record of one plate pattern, filled from a native TPatternInfo or left blank, with an
 * optional bitmap that Dispose releases.
 */
using System;
using dNet;
using System.Drawing;

namespace PatCfgr
{
	internal partial class TPatItem : IDisposable
	{
		public string Name;
		public Guid Id;
		public string Type;
		public string TypeEx;
		public string CountryCode;
		public string CountryName;
		public int Index;
		public bool Active;
		public Bitmap Image;
		
		unsafe public TPatItem(TPatternInfo* pi)
		{
			// Each string field is copied from a null-terminated native buffer; Id is not read
			// here and stays Guid.Empty.
			Name = new string(pi->Name);
			CountryCode = new string(pi->CountryIso);
			CountryName = GetCountryName(pi->CountryIso);
			Type = new string(pi->Type); 
			TypeEx = null;
			Index = pi->Index;
			// Any nonzero native flag counts as active.
			Active = pi->Active != 0;
			Image = null;
		}
		
		public TPatItem()
		{
			Name = null;
			Id = Guid.Empty;
			Type = null;
			TypeEx = null;
			CountryCode = null;
			CountryName = null;
			Active = false;
			Image = null;
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if(disposing){
				if(Image!=null){Image.Dispose();Image = null;}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		public override int GetHashCode()
		{
			// Hashing uses Name only, so an item from the parameterless constructor needs Name set
			// before it is hashed.
			return Name.GetHashCode();
		}
		
		public override string ToString()
		{
			return Name;
		}
	}
}
