using RevitModelingHost.RevitHelpers;
using System.Windows;
