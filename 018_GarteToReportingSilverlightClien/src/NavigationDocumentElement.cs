/*
 * Base control for the collapsible navigation panels. It declares the Title and IsCollapse
 * dependency properties and holds the collapse button. Derived controls fetch that button from
 * their template under CollapseButtonName and wire it to OnCollapse, which raises Collapse.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class NavigationDocumentElement : Control
    {
        #region fields

        protected const string CollapseButtonName = "CollapseButton";
        /// <summary>
        /// Null until a derived control's OnApplyTemplate finds the template part.
        /// </summary>
        protected Button CollapseButton;

        #endregion

        #region Properties

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        } 

        /// <summary>
        /// Backed by IsCollapseProperty, which is registered with null metadata, so it reads false
        /// until set; Title likewise starts null.
        /// </summary>
        public bool IsCollapse
        {
            get
            {
                return (bool)GetValue(IsCollapseProperty);
            }
            set
            {
                SetValue(IsCollapseProperty, value);
            }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Raises Collapse with the given sender and arguments when there is a subscriber. It does
        /// not change IsCollapse.
        /// </summary>
        protected void OnCollapse(object sender, RoutedEventArgs e)
        {
            if (Collapse != null)
            {
                Collapse(sender, e);
            }
        }

        #endregion

        #region Events

        public event EventHandler Collapse;

        #endregion

        #region Constructors

        public NavigationDocumentElement()
        {

        }

        #endregion

        #region DependencyProperty

        /// <summary>
        /// Свойство определяет заголовок группы
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(NavigationDocumentElement), null);

        /// <summary>
        /// Свойство определяет свернута меню или нет
        /// </summary>
        public static readonly DependencyProperty IsCollapseProperty = DependencyProperty.Register("IsCollapse", typeof(bool), typeof(NavigationDocumentElement), null);

        #endregion
    }
}
