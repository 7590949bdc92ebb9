using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Класс для описания элемента управления NavigationDocumentElement
	/// </summary>
	public class NavigationDocumentElement : System.Windows.Controls.Control
	{
		/// <summary>
		/// Зависимое свойство для Title
		/// </summary>
		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register("Title", typeof(string), typeof(NavigationDocumentElement), null);

		/// <summary>
		/// Возвращает или задает значение заголовоку
		/// </summary>
		public string Title
		{
			// Subclasses bind this to their localized titles in SetLocalization.
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>
		/// Свойство для IsCollapse
		/// </summary>
		public static readonly DependencyProperty IsCollapseProperty =
			DependencyProperty.Register("IsCollapse", typeof(bool), typeof(NavigationDocumentElement), null);

		/// <summary>
		/// Возвращает или задает значение которое показывает свернут ли компонент в данное время
		/// </summary>
		public bool IsCollapse
		{
			// Registered without metadata, so it defaults to false. A collapse button click raises
			// Collapse but does not set this.
			get { return (bool)GetValue(IsCollapseProperty); }
			set { SetValue(IsCollapseProperty, value); }
		}

		/// <summary>
		/// Имя кнопки CollapseButton
		/// </summary>
		protected const string CollapseButtonName = "CollapseButton";

		/// <summary>
		/// Объект для работы с кнопкой CollapseButton
		/// </summary>
		protected System.Windows.Controls.Button CollapseButton = null;

		/// <summary>
		/// Метод вызывает событие Collapse
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnCollapse(object sender, RoutedEventArgs e)
		{
			// нуль
			if (_Collapse != null)
			{
				// вызвать событие
				_Collapse(sender, e);
			}
		}


		/// <summary>
		/// Handlers receive the panel as sender and the button's RoutedEventArgs as the EventArgs.
		/// </summary>
		private EventHandler _Collapse = null;

		/// <summary>
		/// Возникает когда элемент сворачивается
		/// </summary>
		public event EventHandler Collapse
		{
			// Removing the last handler leaves null, which OnCollapse checks before raising.
			add { _Collapse = (EventHandler)Delegate.Combine(_Collapse, value); }
			remove { _Collapse = (EventHandler)Delegate.Remove(_Collapse, value); }
		}

		/// <summary>
		/// Виртуальный метод для очистки содержимого элемента
		/// </summary>
		public virtual void ClearElement()
		{
		}
	}
}
