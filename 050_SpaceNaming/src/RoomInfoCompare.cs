using System.Collections.Generic;

namespace SpaceNaming
{
    public class RoomNameAndNum
    {
        public string roomName;
        public string roomNumber;
    }

    /// <summary>
    /// This file provides a help function.
    /// Space must be unique in rooms list, so space within same room must have different names and numbers.
    /// SpacesData.cs groups spaces by the same room name and number.
    /// </summary>
    public class RoomInfoCompare : IEqualityComparer<RoomNameAndNum>
    {
        public bool Equals(RoomNameAndNum x, RoomNameAndNum y)
        {
            if (x.roomName == y.roomName && x.roomNumber == y.roomNumber)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Equal keys need equal name and number, and summing both hashes keeps their hashes equal.
        /// Both fields must be non-null, because ToString is called on them.
        /// </summary>
        public int GetHashCode(RoomNameAndNum obj)
        {
            return (obj.roomName.ToString().GetHashCode() + obj.roomNumber.ToString().GetHashCode());
        }
    }
}
