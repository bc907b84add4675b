/*
 * Builds a reusable modal picker. EntitySelection docks an optional filter element and a search
 * button at the top, an accept button at the bottom, and a read-only grid in the remaining space.
 * SingletonEntitySelectionWindow keeps one hidden window per concrete TWindow. Select refills that
 * window's grid with the preselected entities and shows it modally. The window's Content must be
 * an EntitySelection, because OnContentChanged takes the grid from it and wires the search
 * (GetFilteredItems under a wait cursor) and accept (store the selected entities, then hide)
 * buttons.
 */
using IPoint.Commons.Interfaces;
using IPoint.Commons.UI.Interfaces;
using IPoint.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace IPoint.Commons.UI.Interfaces
{
    public interface IIPointApp
    {
        object Facade { get; }
    }
}

namespace IPoint.Commons.Utils
{
    /// <summary>
    /// Meant for a using block: construction switches the whole application to the wait cursor, and
    /// Dispose clears the override so each element's own cursor shows again.
    /// </summary>
    public class WaitCursorHelper : IDisposable
    {
        public WaitCursorHelper()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = null;
        }
    }

    public static class ExceptionHandler
    {
        /// <summary>
        /// Shows only the message text, modal to the owner window; the stack trace and inner
        /// exceptions are not displayed.
        /// </summary>
        public static void HandleException(Exception ex, Window owner)
        {
            MessageBox.Show(owner, ex.Message);
        }
    }
}

namespace IPoint.Commons.UI.BaseWindows
{
    public enum SelectionType
    {
        Single,
        Multiple
    }

    [ContentProperty("Filters")]
    public class EntitySelection : DockPanel
    {
        public EntitySelection()
        {
            // The grid is added last, so with DockPanel's default LastChildFill it takes whatever
            // space the docked buttons leave.
            SetDock(SearchButton, Dock.Top);
            SetDock(AcceptButton, Dock.Bottom);
            Children.Add(SearchButton);
            Children.Add(AcceptButton);
            Children.Add(Grid);
        }

        public DataGrid Grid { get; } = new DataGrid { IsReadOnly = true };
        public Button SearchButton { get; } = new Button { Content = "Buscar" };
        public Button AcceptButton { get; } = new Button { Content = "Aceptar" };

        /// <summary>
        /// As the ContentProperty, this receives the element written inside the control in XAML;
        /// inserting it at index 0 docks it above the search button.
        /// </summary>
        public UIElement Filters
        {
            get;
            set
            {
                field = value;
                SetDock(value, Dock.Top);
                Children.Insert(0, value);
            }
        }
    }

    public abstract class SingletonEntitySelectionWindow<TEntity, TWindow> : Window
        where TEntity : class, ISTEntity
        where TWindow : SingletonEntitySelectionWindow<TEntity, TWindow>
    {
        /// <summary>
        /// Static fields are per constructed generic type, so each TWindow gets its own single
        /// window.
        /// </summary>
        private static TWindow instance;
        private readonly SelectionType mode;
        private DataGrid grid;
        private List<TEntity> seleccionados;

        protected SingletonEntitySelectionWindow(IIPointApp app, SelectionType mode)
        {
            Facade = app.Facade;
            this.mode = mode;
            // MakeTitle runs from this base constructor, before the derived constructor body, so
            // overrides must not rely on fields set there.
            Title = MakeTitle();
        }

        public object Facade { get; }

        public abstract string MakeTitle();
        public abstract List<EntitySelectionData> GetFilteredItems(WaitCursorHelper wait);
        public abstract EntitySelectionData CreateDataFromEntity(ISTEntity entity);

        public static List<TEntity> Select(IIPointApp app, SelectionType mode, params TEntity[] selected)
        {
            // Binding flags include NonPublic so the protected (app, mode) constructor is found.
            // App and mode only matter on the first call; later calls reuse the existing window
            // with its original mode.
            instance ??= (TWindow)Activator.CreateInstance(typeof(TWindow), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { app, mode }, null);
            // Reset first, so a window closed without pressing accept returns an empty list.
            instance.seleccionados = new List<TEntity>();
            instance.grid.ItemsSource = selected.Select(e =>
            {
                EntitySelectionData data = instance.CreateDataFromEntity(e);
                // The row's Entity is set to the passed entity so that accept can cast it back to
                // TEntity.
                data.Entity = e;
                return data;
            }).ToList<object>();
            // Blocks until Hide is called by accept or by a close attempt.
            instance.ShowDialog();
            return instance.seleccionados;
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            EntitySelection control = (EntitySelection)newContent;
            grid = control.Grid;
            // Extended allows Ctrl and Shift multi-selection.
            grid.SelectionMode = mode == SelectionType.Single ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            control.SearchButton.Click += (s, e) =>
            {
                try
                {
                    using WaitCursorHelper wait = new WaitCursorHelper();
                    grid.ItemsSource = GetFilteredItems(wait).ToList<object>();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex, this);
                }
            };
            control.AcceptButton.Click += (s, e) =>
            {
                // Rows returned by GetFilteredItems must carry a TEntity in Entity, or this cast
                // throws.
                seleccionados = grid.SelectedItems.Cast<EntitySelectionData>().Select(d => (TEntity)d.Entity).ToList();
                Hide();
            };
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is cancelled and the window is hidden instead, so the static instance
            // survives for the next Select.
            e.Cancel = true;
            Hide();
        }
    }
}
