using Autodesk.PnIDModeler.Client.RevitUI;
using RevitModelingHost.RevitHelpers;
using System.Windows;
