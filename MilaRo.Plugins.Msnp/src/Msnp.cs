/*
 * Keeps a named group as an ordered list of member names and looks each name up as a live object,
 * through the base class's object request, only when it is read. It also holds the cached-XML
 * loading hook and the enums for logging, relations, expressions, object, person and time kinds,
 * and instant-messaging capability bits. Add and Remove first pass the change to the base class
 * and change the local name list only while the group is not attached. Renames reach the list
 * through NotifyObjectRename, and the cache loader replaces the list wholesale.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
namespace MilaRo.Plugins.Msnp
{
    using AsyncMessenger;

    // An ordered list of objects
    public class MsnpGroup : MsnpObjectBase, IHintLoadable, IEnumerable<MsnpObjectBase>
    {
        /// <summary>
        /// Holds member names, not objects, in insertion order; Add skips a name already present,
        /// but LoadFromCachedXml appends without that check, so a loaded list can hold a name
        /// twice.
        /// </summary>
        List<string> myItems;

        /// <summary>
        /// Chains to the named constructor with a null name so the name list is still created.
        /// </summary>
        public MsnpGroup():this(null) { }
        public MsnpGroup(string name)
            : base(name)
        {
            myItems = new List<string>();
        }

        public override MsnpObjectTypes MsnpType
        {
            get
            {
                return MsnpObjectTypes.Group;
            }
        }

        /// <summary>
        /// Counts stored names, including any that no longer resolve, so it can exceed the number
        /// of members the enumerator yields.
        /// </summary>
        public int Count
        {
            get
            {
                return myItems.Count;
            }
        }

        // Indexer that returns the objects
        public MsnpObjectBase this[int index]
        {
            get
            {
                // The name is looked up on every access; the as cast gives null when the request
                // returns nothing or a non-MsnpObjectBase, and an index outside 0..Count-1 throws
                // from the list.
                return base.SendObjectRequest(myItems[index]) as MsnpObjectBase;
            }

        }

        // Add an item
        public void Add(MsnpPerson person)
        {
            // Registration comes before the base add; when IsAttached is true this method leaves
            // myItems untouched.
            SendObjectRegister(person);
            base.Add(person.Name);
            if (!IsAttached)
                if(!myItems.Contains(person.Name))
                    myItems.Add(person.Name);
        }


        // Add an item
        public void Add(MsnpGroup group)
        {
            // Same sequence as the person overload: register, base add, then the local list only
            // while detached.
            SendObjectRegister(group);
            base.Add(group.Name);
            if (!IsAttached)
                if (!myItems.Contains(group.Name))
                    myItems.Add(group.Name);
        }


        // Remove an item
        public void Remove(MsnpPerson person)
        {
            // Delete runs whether or not the name is stored; List.Remove drops only the first
            // match, so a name duplicated by the cache loader keeps its later copies.
            Delete(person.Name);
            if (!IsAttached)
                if (myItems.Contains(person.Name))
                    myItems.Remove(person.Name);
        }


        // Remove an item
        public void Remove(MsnpGroup group)
        {
            Delete(group.Name);
            if (!IsAttached)
                if (myItems.Contains(group.Name))
                    myItems.Remove(group.Name);
        }

        // Remove an item
        public void Remove(int index)
        {
            // The name is read by index before Delete, so a bad index throws before anything is
            // deleted; while attached the entry stays in the list.
            Delete(myItems[index]);
            if (!IsAttached)
                myItems.RemoveAt(index);
        }


        /// <summary>
        /// Returns true if the base reported a rename or any stored name matched; every match is
        /// replaced, e.g. items [a, b, a] renamed a to c become [c, b, c] and the result is true.
        /// </summary>
        public override bool  NotifyObjectRename(string oldName, string newName)
        {
 	        bool retVal=false;

        retVal=  base.NotifyObjectRename(oldName, newName);

        for (int i = 0; i < myItems.Count; i++) {
            if (myItems[i] == oldName) {
                myItems[i] = newName;
                retVal = true;
            }
        }

        return retVal;
        }

          #region IHintLoadable Members

        /// <summary>
        /// Replaces state from a cached element; clearing first keeps a reload from appending to
        /// the old names.
        /// </summary>
        void IHintLoadable.LoadFromCachedXml(XmlElement element)
        {
            myItems.Clear();
            // Internal is only ever set to true here; without the attribute, or with a value other
            // than "1", it keeps its current value.
            if (element.Attributes["internal"] != null && element.Attributes["internal"].Value == "1")
                this.Internal = true;
            // The name attribute is required; when it is missing, Attributes returns null and
            // reading Value throws NullReferenceException.
            myName = element.Attributes["name"].Value;
            if (element["description"] != null)
                myDescription = element["description"].InnerText;
            else
                myDescription = "";
            foreach (XmlElement node in element.ChildNodes)
            {
                // Only member children carrying a type attribute other than "weak" are kept;
                // untyped and weak members are skipped.
                if (node.Name == "member" && node.Attributes["type"] != null && node.Attributes["type"].Value != "weak")
                {
                    myItems.Add(node.InnerText);
                }
            }
            // Bumps the version after loading so anything that compares versions sees the reloaded
            // contents.
            this.IncrementVersion();
        }

        #endregion

        #region IEnumerable<MsnpObjectBase> Members

        /// <summary>
        /// Builds a snapshot when enumeration starts, so later changes to the group do not affect
        /// an enumeration in progress, and names that resolve to null are left out.
        /// </summary>
        IEnumerator<MsnpObjectBase> IEnumerable<MsnpObjectBase>.GetEnumerator()
        {
            // Create a new list
            List<MsnpObjectBase> members = new List<MsnpObjectBase>();
            // Get all the items
            MsnpObjectBase member;
            foreach (string name in myItems)
            {
                // Try to get the item
                member = base.SendObjectRequest(name) as MsnpObjectBase;
                if (member != null)
                    members.Add(member);
            }
            // Now return its enumerator
            return members.GetEnumerator();

        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic form delegates to the generic snapshot, so both yield the same
            // members.
            return ((IEnumerable<MsnpObjectBase>)this).GetEnumerator();
        }

        #endregion

    }

    /// <summary>
    /// MsnpGroup implements this explicitly, so the loader is reachable only by casting to this
    /// internal interface.
    /// </summary>
    internal interface IHintLoadable
    {
        void LoadFromCachedXml(XmlElement element);
    }
   

    #region Logging Enums
    /// <summary>
    /// Types of logging to do
    /// </summary>
    public enum MsnpLogType
    {
        /// <summary>
        /// No logging
        /// </summary>
        None = 0,
        /// <summary>
        /// Logging only messages
        /// </summary>
        Message = 1,
        /// <summary>
        /// Loggin user activity
        /// </summary>
        Activity = 2,
        /// <summary>
        /// Logging both messages and user activity
        /// </summary>
        All = 3,
        /// <summary>
        /// File is an alias with value 2, the same as Activity.
        /// </summary>
        File = Activity
    }
    /// <summary>
    /// Whether to log blocks or not
    /// </summary>
    public enum MsnpLogBlockedType
    {
        /// <summary>
        /// Log all, blocked and unblocked
        /// </summary>
        All = 0,
        /// <summary>
        /// Only log things which are blocked
        /// </summary>
        Blocked = 1,
        /// <summary>
        /// Only log things which are not blocked
        /// </summary>
        NoBlocked = 2,
        /// <summary>
        /// None has value 0, the same as All, so a None setting cannot be told apart from logging
        /// everything.
        /// </summary>
        None = All
    }
    /// <summary>
    /// The types of activity messages in the log
    /// </summary>
    public enum MsnpLogItemType {
        /// <summary>
        /// The recipient joined the conversation
        /// </summary>
        Join=0,
        /// <summary>
        /// The recipient left the conversation
        /// </summary>
        Leave=1,
        /// <summary>
        /// The conversation was closed
        /// </summary>
        Close=2,
        /// <summary>
        /// A message
        /// </summary>
        Message=3,
        /// <summary>
        /// A timed activity (joins and leaves) were parsed
        /// </summary>
        Activity=4,
        /// <summary>
        /// These have no documentation; their values continue the sequence from 5 to 8.
        /// </summary>
        Unknown=5,
        Invitation=6,
        AuthorizationRequest=7,
        Notification=8
    }
    #endregion

    #region Relation Enums
    public enum RelationActionType {
        Pass=0,
        Block=1,
        Alert=2,
        None=3
    }

    public enum RelationDirectionType {
        Both=0,
        In=1,
        Out=2
    }

    /// <summary>
    /// The member type "weak" that the group loader skips is a string in XML and is not compared
    /// against this enum.
    /// </summary>
    public enum RelationObjectEntryType {
        Data=0,
        Indirect=1,
        Weak=2
    }

    public interface IRelationContainer {
        MsnpRelationCollection Relations { get; }
    }
    
    #endregion

    #region Expr Enums
    public enum ExprType {
        Glob=0,
        Literal=1,
        Sre=2,
        Ere=3
    }

    public enum ExprModifier {
        Ignorecase=0,
        Newline=1,
        Inverse=2,
        Body=3,
        Header=4,
        FileName=5
    }

    /// <summary>
    /// Values start at 0, so January is 0 and December is 11.
    /// </summary>
    public enum Month {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }

    #endregion

    #region MsnpObject Enums
    /// <summary>
    /// Implicit values run from 0 to 6; MsnpGroup reports Group, which is 3.
    /// </summary>
    public enum MsnpObjectTypes
    {
        Unknown,
        Node,
        Person,
        Group,
        Time,
        Expr,
        ImBitmap
    }
    #endregion

    #region MsnpPerson Enums
    /// <summary>
    /// The aliases share values: Role and Super equal Profile (1), and Normal, Person and Targeted
    /// equal User (3), so a switch cannot give them separate cases.
    /// </summary>
    public enum MsnpPersonTypes
    {
        Unknown,
        Profile,
        Contact,
        User,
        Role = Profile,
        Super = Profile,
        Normal = User,
        Person = User,
        Targeted = User
    }
    #endregion

    #region MsnpTime Enums
    /// <summary>
    /// Fixed and Cron share Relative's value 2, and Between shares Absolute's value 1.
    /// </summary>
    public enum MsnpTimeTypes {
        Referential=0,
        Absolute=1,
        Relative=2,
        Fixed=Relative,
        Between=Absolute,
        Cron=Relative
    }
    #endregion


    #region MsnpUPerson Enums
    /// <summary>
    /// Each named value other than zero is one distinct bit from bit 0 up to bit 53 (Invite_Photos
    /// is 2^53, Message_Secway 2^52), so values combine with |. The _All members are single bits of
    /// their own, not unions: Message_All is only bit 13 and does not include Message_Plaintext.
    /// </summary>
    [Flags]
    public enum MsnpImBitmapType : long
    {
        /// <summary>
        /// Default refers to None before None is declared, which C# allows; both are 0.
        /// </summary>
        Default = None,
        None = 0L,
        Message_Plaintext = 1L,
        Message_P2p = 2L,
        Message_Datacast = 4L,
        Message_Emoticon = 8L,
        Message_Clientcaps = 16L,
        Message_Control = 32L,
        Message_Profile = 64L,
        Message_Initialemailnotification = 128L,
        Message_Emailnotification = 256L,
        Message_Emailactivenotification = 512L,
        Message_Invite = 1024L,
        Message_System = 2048L,
        Message_Ink = 4096L,
        Message_All = 8192L,
        Message_Secway = 4503599627370496L,
        Invite_Whiteboard = 16384L,
        Invite_Netmeeting = 32768L,
        Invite_Application_Sharing = 65536L,
        Invite_Voice = 131072L,
        Invite_File_Transfer = 262144L,
        Invite_Picture = 524288L,
        Invite_Remote_Desktop = 1048576L,
        Invite_Webcam = 2097152L,
        Invite_Folder_Sharing = 4194304L,
        Invite_Foto_Show = 8388608L,
        Invite_Air_War = 16777216L,
        Invite_Deep_Space9 = 33554432L,
        Invite_Crimson_Skies = 67108864L,
        Invite_Crimson_Skies_Trial = 134217728L,
        Invite_Age_Of_Empires_2 = 268435456L,
        Invite_Jedi_Knight = 536870912L,
        Invite_Baldur_Gate = 1073741824L,
        Invite_Mech_Warrior = 2147483648L,
        Invite_Photos = 0x0020000000000000L,
        Invite_All = 4294967296L,
        Datacast_Wink = 8589934592L,
        Datacast_Nudge = 17179869184L,
        Datacast_Action = 34359738368L,
        Datacast_All = 68719476736L,
        Command_Make_Call = 137438953472L,
        Command_Receive_Call = 274877906944L,
        Command_List_User = 549755813888L,
        Command_Receive_Message = 1099511627776L,
        Command_Add_Contact = 2199023255552L,
        Command_Remove_Contact = 4398046511104L,
        Command_Pmm = 8796093022208L,
        Command_Send_Notification = 17592186044416L,
        Command_Receive_Notification = 35184372088832L,
        Command_All = 70368744177664L,
        Command_Send_Mobile = 140737488355328L,
        Command_Receive_Mobile = 281474976710656L,
        Command_Federation = 562949953421312L,
        Command_Send_Federation = 1125899906842624L,
        Command_Receive_Federation = 2251799813685248L
    }
    #endregion
}
