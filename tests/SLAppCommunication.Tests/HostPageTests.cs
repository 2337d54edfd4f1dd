/*
 * Starts the web app in an in-memory test server and checks that the host page at "/" gives the
 * client an employee list it can read back. The class fixture shares one factory across both
 * tests. The first test reads the txtValue attribute, removes two layers of HTML encoding and
 * deserializes the XML.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using SLAppCommunication.Web;
using Xunit;

namespace SLAppCommunication.Tests
{
    public class HostPageTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public HostPageTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public void HostPageFieldGivesTheClientItsEmployees()
        {
            string page = this.factory.CreateClient().GetStringAsync("/").Result;
            // When the pattern misses, Groups[1] is empty, so the StartsWith assertion below
            // fails.
            string attribute = Regex.Match(page, "id=\"txtValue\" value=\"([^\"]*)\"").Groups[1].Value;

            // The browser takes off the attribute's encoding; MainPage takes off the page's own.
            string fieldValue = WebUtility.HtmlDecode(attribute);
            Assert.StartsWith("&lt;?xml", fieldValue);
            List<Employee> employees = new Employee().GetDesializedEmployeeObject(WebUtility.HtmlDecode(fieldValue));

            Assert.Equal(new[] { "Sam Rivers", "Dana Hollis", "Chris Vale", "Morgan Pike" },
                employees.ConvertAll(employee => employee.EmployeeName));
            // Index 1 is the second employee, Dana Hollis.
            Assert.Equal(33, employees[1].Age);
            Assert.Equal("2 Second Avenue", employees[1].EmployeeAddresses.Address);
            Assert.Equal("Riverton", employees[1].EmployeeAddresses.City);
            Assert.Equal("200002", employees[1].EmployeeAddresses.PinCode);
            Assert.Contains("<param name=\"source\" value=\"ClientBin/SLAppCommunication.xap\" />", page);
        }

        [Fact]
        public void XmlWithAnotherRootIsRefused()
        {
            // The root here is a single Employee element rather than the list root.
            Assert.Throws<InvalidOperationException>(() => new Employee().GetDesializedEmployeeObject(
                "<Employee><EmployeeName>Sam Rivers</EmployeeName><Age>33</Age></Employee>"));
        }
    }
}
