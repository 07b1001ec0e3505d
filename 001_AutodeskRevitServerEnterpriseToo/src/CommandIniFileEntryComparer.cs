/*
 * Orders CommandIniFileEntry objects by ascending Index for the ArrayList.Sort call in
 * CommandIniFileHandler; equal indexes compare as 0.
 */
using System;
using System.Collections;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	internal class CommandIniFileEntryComparer : IComparer
	{
		int IComparer.Compare(object x, object y)
		{
            int X = ((CommandIniFileEntry)x).Index;
            int Y = ((CommandIniFileEntry)y).Index;

            if (X < Y)
            {
                return -1;
            }

            if (X > Y)
            {
                return 1;
            }

            return 0;
		}
	}
}
