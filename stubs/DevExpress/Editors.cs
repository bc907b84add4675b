// Stand-in for the DevExpress WPF editors, which no package registry serves.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextBox
    {
    }

    public class ComboBoxEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(ComboBoxEdit));

        public string DisplayMember { get => DisplayMemberPath; set => DisplayMemberPath = value; }

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // EditValue is always the whole selected item; this stub lacks DevExpress's
            // ValueMember.
            EditValue = SelectedItem;
        }
    }
}
