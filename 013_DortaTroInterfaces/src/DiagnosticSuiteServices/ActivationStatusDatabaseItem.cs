/*
 * Holds a description paired with an activation status, both as plain settable strings.
 */
using System;
using DortaTro.Interfaces.DiagnosticSuiteServices;

namespace DortaTro.Interfaces.DiagnosticSuiteServices
{
    public class ActivationStatusDatabaseItem
    {
        
        public String Description { get; set; }
        public String ActivationStatus { get; set; }

    }





}
