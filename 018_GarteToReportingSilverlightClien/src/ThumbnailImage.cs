/*
 * Holds page thumbnails for data binding: each ThumbnailImage carries a bitmap, a size and a
 * zero-based page index, raising PropertyChanged when one of these changes.
 * ThumbnailImageCollection finds items by their stored index rather than by list position, so a
 * lookup succeeds only while an item with that index exists. The two event-args types carry a page
 * number and, for a loaded thumbnail, its bitmap.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace GarteTo.Reporting.Silverlight.Client {
	public class ThumbnailImage :INotifyPropertyChanged {
		private BitmapImage source;
		private Size size;
		private int index;

		/// <summary>
		/// Default thumbnail: an empty bitmap and index -1, which _IndexView shows as 0.
		/// </summary>
		public ThumbnailImage() {
			_Source=new BitmapImage();
			_Index=-1;
			_Size=new Size();
			Loaded=false;
			Loading=false;
		}
		/// <summary>
		/// Leaves the bitmap null and the size empty until they are set later; Loaded starts false.
		/// </summary>
		public ThumbnailImage(int index) {
			_Index=index;
			Loaded=false;
			Loading=false;         
		}
		public ThumbnailImage(int index,Size size) {
			_Size=size;
			_Index=index;
			Loaded=false;
			Loading=false;
		}
		/// <summary>
		/// The only constructor that marks the thumbnail Loaded, since it is given the bitmap.
		/// </summary>
		public ThumbnailImage(BitmapImage image,int index,Size size) {
			_Size=size;
			_Index=index;
			_Source=image;
			Loaded=true;
			Loading=false;
		}
		public BitmapImage _Source {
			get {
				return source;
			}
			set {
				// Compared by reference, so assigning the same bitmap again raises no
				// notification.
				if(this.source!=value) {
					this.source=value;
					NotifyPropertyChanged("_Source");
				}
			}
		}
		public Size _Size {
			get {
				return size;
			}
			set {
				if(this.size!=value) {
					this.size=value;
					NotifyPropertyChanged("_Size");
				}
			}
		}
		/// <summary>
		/// One-based number for display: _Index 0 shows as 1. This property never raises
		/// PropertyChanged itself, even when _Index changes.
		/// </summary>
		public int _IndexView {
			get {
				return this.index+1;
			}
		}
		public int _Index {
			get {
				return this.index;
			}
			set {
				if(this.index!=value) {
					this.index=value;
					NotifyPropertyChanged("_Index");
				}
			}
		}
		public bool Loading { get; set; }
		public bool Loaded { get; set; }
	
		//Implementation of INotifyPropertyChanged
		private PropertyChangedEventHandler propertyChanged;
		/// <summary>
		/// Lock-free add: combines the handler into a snapshot and swaps it in with
		/// CompareExchange; if another thread changed the field in the meantime, the loop retries
		/// from the newer value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add {
				PropertyChangedEventHandler current=this.propertyChanged;
				PropertyChangedEventHandler expected;
				do {
					expected=current;
					PropertyChangedEventHandler updated=(PropertyChangedEventHandler)Delegate.Combine(expected,value);
					current=Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged,updated,expected);
				} while(current!=expected);
			}
			remove {
				PropertyChangedEventHandler current=this.propertyChanged;
				PropertyChangedEventHandler expected;
				do {
					expected=current;
					PropertyChangedEventHandler updated=(PropertyChangedEventHandler)Delegate.Remove(expected,value);
					current=Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged,updated,expected);
				} while(current!=expected);
			}
		}
		/// <summary>
		/// The name passed must match the property name exactly for bindings to refresh.
		/// </summary>
		private void NotifyPropertyChanged(string info) {
			if(propertyChanged!=null) {
				propertyChanged(this,new PropertyChangedEventArgs(info));
			}
		}
	}
	public class ThumbnailImageCollection :ObservableCollection<ThumbnailImage> {
		/// <summary>
		/// Gets the image for image container
		/// </summary>
		/// <param name="index">Page index to get</param>
		/// <returns>Image container object</returns>
		public ThumbnailImage GetImage(int index) {
			// First throws InvalidOperationException when no item has this index.
			return this.First(u => u._Index==index);
		}
		/// <summary>
		/// Gets image for given page 
		/// </summary>
		/// <param name="index">Page index to get</param>
		/// <returns>Image container object or null</returns>
		public new ThumbnailImage this[int index] {
			get {
				// Reads by stored _Index, not position: with Count 3, index 2 returns the item
				// whose _Index is 2, and index 5 returns null.
				if(index<base.Count) {
					return GetImage(index);
				}
				return null;
			}
			set {
				// Unlike the getter, this writes by list position; indexes at or past Count are
				// ignored.
				if(index<base.Count) {
					base[index]=value;
				}
			}
		}
		/// <summary>
		/// Sets image for given page index.
		/// </summary>
		/// <param name="index">Page index</param>
		/// <param name="image">Image to set</param>
		public void SetImage(int index,BitmapImage image) {
			// Throws if no item has this index; Loaded is left unchanged.
			var thumb=this.First(u => u._Index==index);
			thumb._Source=image;			
		}

	}
	public class GetThumbnailsEventArgs :EventArgs {
		public int PageNumber { get; set; }
	}
	class ThumbnailLoaded :GetThumbnailsEventArgs {
		public BitmapImage ImageSource { get; set; }
	}
}
