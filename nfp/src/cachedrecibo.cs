/*
 * Wraps the embedded Crystal Reports receipt layout as a typed report class, together with a
 * component that hands Crystal's caching infrastructure a fresh instance of it on request. The
 * report class names its embedded resource and exposes the first five sections of the loaded
 * definition. The cached wrapper fixes its caching settings, so assignments to them have no
 * effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace nfp
{
	public class recibo : ReportClass
	{
		public recibo()
		{
		}
		/// <summary>
		/// Setters on these resource properties discard the value, so the embedded layout name
		/// cannot be changed at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "recibo.rpt";
			}
			set
			{
				// do nothing
			}
		}
		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
				// do nothing
			}
		}
		public override string FullResourceName
		{
			get
			{
				return "nfp.recibo.rpt";
			}
			set
			{
				// do nothing
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				// Indexes straight into the loaded definition, so a layout with fewer sections
				// than the property's position throws when that property is read.
				return ReportDefinition.Sections[0];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
	}

	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class Cachedrecibo : Component, ICachedReport
	{
		public Cachedrecibo()
		{
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
				//do nothing
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
				//do nothing
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				// Uses the library's default timeout; assigning a different one is ignored by the
				// empty setter.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				//do nothing
			}
		}
		public virtual ReportDocument CreateReport()
		{
			recibo rpt = new recibo();
			// Passing on the component's Site lets the new report share the designer or container
			// context of this component.
			rpt.Site = this.Site;
			return rpt;
		}
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Always returns null, so no custom cache key is supplied for any request.
			string key = null;
			return key;
		}
	}
}
