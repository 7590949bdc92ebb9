using System.ComponentModel;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// Bookmark with a name, a description and a link. A change to any of them calls an overridable
	/// hook.
	/// </summary>
	public class BookMarkEx : BookMark, IBookMarkEx
	{
		/// <summary>
		/// Occurs when Description property changed.
		/// </summary>
		protected virtual void OnDescriptionChanged()
		{
		}

		/// <summary>
		/// Occurs when Url property changed.
		/// </summary>
		protected virtual void OnUrlChanged()
		{
		}

		/// <summary>
		/// Occurs when Name property changed.
		/// </summary>
		protected virtual void OnNameChanged()
		{
		}

		private string name = string.Empty;
		private string description = string.Empty;
		private string url = string.Empty;

		/// <summary>
		/// Initializes a new instance of the BookMarkEx class by using specified line, position, index, name, decription and url values.
		/// </summary>
		public BookMarkEx(int line, int pos, int index, string name, string description, string url)
			: base(line, pos, index)
		{
			// Fields are set directly, so construction never calls the change hooks. Null
			// arguments are stored as given.
			this.name = name;
			this.description = description;
			this.url = url;
		}

		/// <summary>
		/// Initializes a new instance of the BookMarkEx class by using default values.
		/// </summary>
		public BookMarkEx()
			: this(0, 0, 0, string.Empty, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Copies an object contents.
		/// </summary>
		public override void Assign(IBookMark source)
		{
			// Base values are copied first. The three extra values are copied only from an
			// IBookMarkEx source and otherwise stay unchanged. They go through the setters, so a
			// hook fires for each value that differs.
			base.Assign(source);
			if (source is IBookMarkEx)
			{
				IBookMarkEx sourceEx = (IBookMarkEx)source;
				Name = sourceEx.Name;
				Description = sourceEx.Description;
				Url = sourceEx.Url;
			}
		}

		/// <summary>
		/// Gets or sets name of the bookmark.
		/// </summary>
		[Description("Gets or sets name of the bookmark.")]
		public virtual string Name
		{
			get
			{
				return name;
			}

			set
			{
				// Strings are compared by value, so assigning equal text calls no hook.
				if (name != value)
				{
					name = value;
					OnNameChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets bookmark description.
		/// </summary>
		[Description("Gets or sets bookmark description.")]
		public virtual string Description
		{
			get
			{
				return description;
			}

			set
			{
				if (description != value)
				{
					description = value;
					OnDescriptionChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets bookmark url.
		/// </summary>
		[Description("Gets or sets bookmark url.")]
		public virtual string Url
		{
			get
			{
				return url;
			}

			set
			{
				if (url != value)
				{
					url = value;
					OnUrlChanged();
				}
			}
		}
	}
}
