/*
 * Exception carrying only a caller-supplied message, passed straight to the base Exception.
 */
using System;

namespace MelmeZa.BLE
{
    public class ModuleResponseTimeoutException : Exception
    {
        public ModuleResponseTimeoutException(string message) : 
            base(message) { }
    }
}
