/*
 * Defines an employee record and its address as XML-serializable types, and converts lists of them
 * to and from XML text. GetEmployeeData builds a fixed sample list, GetSerializedEmployeeData
 * writes that list as UTF-8 XML, and GetDesializedEmployeeObject reads such XML back into a list.
 * The page control uses the last of these on text taken from the host page. None of the methods
 * reads the instance's own fields, so any Employee instance can serve as the entry point.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SLAppCommunication.Web 
{
    /// <summary>
    /// Address parts are written as attributes of the address element, not as child elements, so
    /// XML read back must use that shape.
    /// </summary>
    public class EmployeeAddress
    {
        private string address;
        private string city;
        private string pinCode;


        [XmlAttribute]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        [XmlAttribute]
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        [XmlAttribute]
        public string PinCode
        {
            get { return pinCode; }
            set { pinCode = value; }
        }
    }

    [XmlRoot("Employee")]
    public class Employee
    {
        private string employeeName;
        private EmployeeAddress employeeAddress;
        private int age;

        [XmlElement]
        public string EmployeeName
        {
            get { return employeeName; }
            set { employeeName = value; }
        }

        /// <summary>
        /// The element takes the property name, so XML must use EmployeeAddresses for the single
        /// address.
        /// </summary>
        [XmlElement]
        public EmployeeAddress EmployeeAddresses
        {
            get { return employeeAddress; }
            set { employeeAddress = value; }
        }

        [XmlElement]
        public int Age
        {
            get { return age; }
            set { age = value; }
        }        

        public List<Employee> GetEmployeeData()
        {
            List<Employee> lstEmployee = new List<Employee>() {
                new Employee { EmployeeAddresses = new EmployeeAddress{ Address = "1 First Street", City = "Springfield", PinCode = "100001" }, Age = 33, EmployeeName = "Sam Rivers"},
                new Employee { EmployeeAddresses = new EmployeeAddress{ Address = "2 Second Avenue", City = "Riverton", PinCode = "200002" }, Age = 33, EmployeeName = "Dana Hollis"},
                new Employee { EmployeeAddresses = new EmployeeAddress{ Address = "3 Third Lane", City = "Lakeside", PinCode = "300003" }, Age = 33, EmployeeName = "Chris Vale"},
                new Employee { EmployeeAddresses = new EmployeeAddress{ Address = "4 Fourth Road", City = "Hillview", PinCode = "400004" }, Age = 33, EmployeeName = "Morgan Pike"}                
            };

            return lstEmployee;
        }

        public string GetSerializedEmployeeData()
        {
            MemoryStream serializeEmployee = new MemoryStream();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Employee>));
            serializeEmployee.Seek(0, SeekOrigin.Begin);
            xmlSerializer.Serialize(serializeEmployee, this.GetEmployeeData());
            // GetBuffer returns the whole backing array, which can be longer than the data
            // written, so only Length bytes are decoded.
            byte[] buffer = serializeEmployee.GetBuffer();
            string outputString = Encoding.UTF8.GetString(buffer, 0, (int)serializeEmployee.Length);
            return outputString;            
        }

        /// <summary>
        /// Expects the ArrayOfEmployee root that XmlSerializer gives a List of Employee. Malformed
        /// XML makes Deserialize throw InvalidOperationException.
        /// </summary>
        public List<Employee>GetDesializedEmployeeObject(string xmlData)
        {
            StringReader sr = new StringReader(xmlData);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Employee>));
            return (List<Employee>)xmlSerializer.Deserialize(sr);
        }
    }
}
