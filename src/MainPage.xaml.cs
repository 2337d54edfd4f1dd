/*
 * Shows employees passed in from the hosting HTML page. On load it reads a page element's value,
 * decodes it, turns it into Employee objects and binds them to the grid. Choosing a row then binds
 * that employee to the detail panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Collections.Generic;
using SLAppCommunication.Web;

namespace SLAppCommunication
{
    public partial class MainPage : UserControl
    {
        List<Employee> employees = null;

        public MainPage()
        {
            InitializeComponent();
        }  

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Skipped in design mode so the designer does not reach for the host page's DOM.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                // The host field holds HTML-encoded XML. For example "&lt;ArrayOfEmployee&gt;"
                // decodes to "<ArrayOfEmployee>". A missing element or empty value throws here or
                // in deserialization.
                string filteredValue = HttpUtility.HtmlDecode(HtmlPage.Document.GetElementById("txtValue").GetProperty("value").ToString());
                Employee employee = new Employee();
                this.employees = employee.GetDesializedEmployeeObject(filteredValue);
                employeeDataGrid.ItemsSource = employees;
            }
        }

        private void employeeDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid gd = (DataGrid)sender;
            // The 'as' cast gives null when the selection is cleared, which empties the detail
            // panel's binding.
            Employee employee = gd.SelectedItem as Employee;
            employeeDetailList.DataContext = employee;           
        }
    }
}
