namespace CommandLine
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Fills the public fields of an object that carry an ArgumentAttribute from the command line.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// A switch starts with / or - and names a field by its long or short name. A bool field
        /// is set by the bare switch, any other field takes the value after a colon. An argument
        /// that is not a switch goes to the DefaultArgument field. Fields not given keep their
        /// initializers. On the first error it prints the error and the usage and returns false.
        /// </summary>
        public static bool ParseArgumentsWithUsage(string[] args, object destination)
        {
            string error = Parse(args, destination);
            if (error == null)
            {
                return true;
            }
            Console.WriteLine(error);
            Console.WriteLine();
            Console.WriteLine("Usage:");
            foreach (FieldInfo field in ArgumentFields(destination))
            {
                ArgumentAttribute attribute = Attribute(field);
                string syntax = attribute.LongName;
                if (!(attribute is DefaultArgumentAttribute))
                {
                    syntax = "/" + attribute.ShortName + "|/" + LongName(field);
                    if (field.FieldType.IsEnum)
                    {
                        syntax += ":{" + string.Join("|", Enum.GetNames(field.FieldType)) + "}";
                    }
                    else if (field.FieldType != typeof(bool))
                    {
                        syntax += ":value";
                    }
                }
                Console.WriteLine("{0,-38} {1}", syntax, attribute.HelpText);
            }
            return false;
        }

        /// <summary>
        /// Sets the fields from args and returns null, or returns the first error.
        /// </summary>
        private static string Parse(string[] args, object destination)
        {
            List<FieldInfo> fields = ArgumentFields(destination);
            List<FieldInfo> given = new List<FieldInfo>();
            foreach (string arg in args)
            {
                FieldInfo field = null;
                bool isSwitch = arg.StartsWith("/") || arg.StartsWith("-");
                int colon = arg.IndexOf(':');
                // A switch is /name or /name:value; anything else is the value of the default argument.
                string name = !isSwitch ? null : colon < 0 ? arg.Substring(1) : arg.Substring(1, colon - 1);
                string value = !isSwitch ? arg : colon < 0 ? null : arg.Substring(colon + 1);
                foreach (FieldInfo candidate in fields)
                {
                    ArgumentAttribute attribute = Attribute(candidate);
                    bool isDefault = attribute is DefaultArgumentAttribute;
                    if (isSwitch ? !isDefault && (name == LongName(candidate) || name == attribute.ShortName) : isDefault)
                    {
                        field = candidate;
                    }
                }

                if (field == null)
                {
                    return isSwitch ? "Unknown switch '" + arg + "'." : "Unexpected argument '" + arg + "'.";
                }
                if (given.Contains(field) && Attribute(field).Type == ArgumentType.AtMostOnce)
                {
                    return isSwitch ? "Switch '" + arg + "' may be given only once." : "Only one " + Attribute(field).LongName + " may be given; '" + arg + "' is a second.";
                }
                given.Add(field);

                if (field.FieldType == typeof(bool))
                {
                    if (value != null)
                    {
                        return "Switch '" + arg + "' takes no value.";
                    }
                    field.SetValue(destination, true);
                }
                else if (string.IsNullOrEmpty(value))
                {
                    return "Switch '" + arg + "' needs a value, e.g. /" + name + ":value.";
                }
                else if (field.FieldType.IsEnum)
                {
                    if (!Enum.IsDefined(field.FieldType, value))
                    {
                        return "'" + value + "' is not a valid value for '" + arg + "'. Use one of: " + string.Join(", ", Enum.GetNames(field.FieldType)) + ".";
                    }
                    field.SetValue(destination, Enum.Parse(field.FieldType, value));
                }
                else
                {
                    string extension = Attribute(field).DefaultFileExt;
                    field.SetValue(destination, extension != null && !Path.HasExtension(value) ? value + extension : value);
                }
            }
            return null;
        }

        /// <summary>
        /// The public fields of destination that carry an ArgumentAttribute, in declaration order.
        /// </summary>
        private static List<FieldInfo> ArgumentFields(object destination)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (FieldInfo field in destination.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (Attribute(field) != null)
                {
                    fields.Add(field);
                }
            }
            return fields;
        }

        /// <summary>
        /// The field's ArgumentAttribute or DefaultArgumentAttribute, or null.
        /// </summary>
        private static ArgumentAttribute Attribute(FieldInfo field)
        {
            return (ArgumentAttribute)System.Attribute.GetCustomAttribute(field, typeof(ArgumentAttribute));
        }

        /// <summary>
        /// The switch's long name: LongName, or the field's own name where it is not set.
        /// </summary>
        private static string LongName(FieldInfo field)
        {
            return Attribute(field).LongName ?? field.Name;
        }
    }
}
