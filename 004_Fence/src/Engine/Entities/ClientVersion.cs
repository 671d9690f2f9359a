using System;
using System.Reflection;

namespace Fence.Engine.Entities
{
    /// <summary>
    /// Представляет версию ОС
    /// </summary>
    public struct ClientVersion: IEquatable<ClientVersion>, IComparable, IComparable<ClientVersion>
    {
        private const string OLD_VERSION_RESTRICTION = "Версии старого формата не имеют свойства Major. Доступно только свойство RawValue.";
        private const string WRONG_VERSION_STRING = "Версия указана неверно";
        private Int32 _value;

        /// <summary>
        /// These are public mutable static fields. Any caller can reassign them, which would change
        /// every later comparison against them.
        /// </summary>
        public static ClientVersion Empty = new ClientVersion(0);
        /// <summary>
        /// This is the largest value the new layout allows, with Major capped at 127. It equals
        /// Int32.MaxValue.
        /// </summary>
        public static ClientVersion MaxVersion = new ClientVersion(127, 255, 255, 255);
        /// <summary>
        /// This is the highest raw value that OldStyle still treats as the old layout.
        /// </summary>
        public static ClientVersion MaxOldStyleVersion = new ClientVersion(65535);

        /// <summary>
        /// Версия клиента, корректно отображающего данные информационной панели
        /// (несоответствующние версии клиентов выключаются)
        /// </summary>
        public static ClientVersion DisplayVersion = new ClientVersion(2, 0, 0, 1);

        /// <summary>
        /// The build number shown in ToString comes from this assembly's version, not from the
        /// client value. Every client version is shown with the same build.
        /// </summary>
        public static int RevisionAssembly
        {
            get
            {
                Assembly assem = typeof(ClientVersion).Assembly;
                Version version = assem.GetName().Version;
                return version.Revision;
            }
        }

        public Byte Major
        {
            get
            {
                if (!OldStyle)
                {
                    // BitConverter follows machine byte order. Index 3 is the high byte only on
                    // little-endian hardware, and CreateVersion packs the bytes with the same
                    // assumption.
                    Byte[] bytes = BitConverter.GetBytes(_value);
                    return bytes[3];
                }
                else
                    throw new InvalidOperationException(OLD_VERSION_RESTRICTION);
            }
        }

        public Byte Minor
        {
            get
            {
                if (!OldStyle)
                {
                    Byte[] bytes = BitConverter.GetBytes(_value);
                    return bytes[2];
                }
                else
                    throw new InvalidOperationException(OLD_VERSION_RESTRICTION);
            }
        }

        public Byte Revision
        {
            get
            {
                if (!OldStyle)
                {
                    Byte[] bytes = BitConverter.GetBytes(_value);
                    return bytes[1];
                }
                else
                    throw new InvalidOperationException(OLD_VERSION_RESTRICTION);
            }
        }

        public Byte Build
        {
            get
            {
                if (!OldStyle)
                {
                    Byte[] bytes = BitConverter.GetBytes(_value);
                    return bytes[0];
                }
                else
                    throw new InvalidOperationException(OLD_VERSION_RESTRICTION);
            }
        }

        /// <summary>
        /// Является ли версия старым форматом?
        /// </summary>
        public Boolean OldStyle
        {
            // The two layouts share one integer and are told apart only by magnitude. Any value
            // above 65535 has a nonzero Major or Minor byte and is read as the new layout.
            get { return _value <= 65535; }
        }

        public Int32 RawValue
        {
            get { return _value; }
        }

        #region Constructors
        /// <summary>
        /// Создает новую версию
        /// </summary>
        /// <param name="version">Строковое представление версии вида Major.Minor.Revision.Build</param>
        public ClientVersion(String version)
        {
            // Text with a dot is parsed as the new layout and text without one as an old raw
            // number. A null string throws NullReferenceException here, before any
            // ArgumentException.
            if (version.Contains("."))
            {
                //Представлена версией нового типа Major.Minor.Revision.Build
                String[] parts = version.Split(new Char[] { '.' },
                    StringSplitOptions.RemoveEmptyEntries);
                // Exactly four parts are read. Empty parts are dropped, so "1..2" counts as two
                // parts.
                if (parts.Length != 4)
                    throw new ArgumentException(WRONG_VERSION_STRING, "version");
                Byte major;
                if (!Byte.TryParse(parts[0], out major))
                    throw new ArgumentException(WRONG_VERSION_STRING, "version");
                Byte minor;
                if (!Byte.TryParse(parts[1], out minor))
                    throw new ArgumentException(WRONG_VERSION_STRING, "version");
                Byte revision;
                if (!Byte.TryParse(parts[2], out revision))
                    throw new ArgumentException(WRONG_VERSION_STRING, "version");
                Byte type;
                if (!Byte.TryParse(parts[3], out type))
                    throw new ArgumentException(WRONG_VERSION_STRING, "version");

                _value = 0;
                CreateVersion(major, minor, revision, type);
            }
            else
            {
                //Стар версия 1.Value
                if (!Int32.TryParse(version, out _value))
                    throw new ArgumentException(WRONG_VERSION_STRING, "version");
                // This check is needed because Int32.TryParse accepts a leading minus sign.
                if (_value < 0)
                    throw new ArgumentOutOfRangeException("version", "Значение не должно быть отрицательным.");
            }
        }

        /// <summary>
        /// Создает новую версию. 
        /// </summary>
        /// <param name="major">Старый байт - версия ОС</param>
        /// <param name="minor">Старый байт - актуальный номер версии ОС</param>
        /// <param name="revision">Старый байт - ревизия ОС (не используется)</param>
        /// <param name="type">Старый байт - тип ОС</param>
        public ClientVersion(Byte major, Byte minor, Byte revision, Byte type)
        {
            _value = 0;

            CreateVersion(major, minor, revision, type);
        }
        #endregion

        /// <summary>
        /// Созает новую версию драйвера
        /// </summary>
        /// <param name="rawValue"></param>
        public ClientVersion(Int32 rawValue)
        {
            if (rawValue < 0)
                throw new ArgumentOutOfRangeException("rawValue", "Значение не должно быть отрицательным.");

            _value = rawValue;
        }

        /// <summary>
        /// Создает новую версию на основе входных параметров
        /// </summary>
        /// <param name="major">Старый байт - версия ОС</param>
        /// <param name="minor">Старый байт - актуальный номер версии ОС</param>
        /// <param name="revision">Старый байт - ревизия ОС (не используется)</param>
        /// <param name="type">Старый байт - тип ОС</param>
        private void CreateVersion(Byte major, Byte minor, Byte revision, Byte type)
        {
            //Старый формат - MINOR, REVISION, TYPE
            //Новый формат - MAJOR, MINOR, REVISION, TYPE
            if (major > 127)
                throw new ArgumentException(String.Format("Значение major не может быть выше {0}.", sbyte.MaxValue), "major");
            if (major == 0 && minor == 0)
                throw new ArgumentException("major и minor не могут быть одновременно равны нулю.");

            Byte[] bytes = new Byte[] { type, revision, minor, major };
            _value = BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Определяет, равны ли версии
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Boolean operator ==(ClientVersion x, ClientVersion y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// Определяет, не равны ли версии
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Boolean operator !=(ClientVersion x, ClientVersion y)
        {
            return !x.Equals(y);
        }

        /// <summary>
        /// Определяет, больше ли левый операнд правового
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Boolean operator > (ClientVersion x, ClientVersion y)
        {
            return x.CompareTo(y) > 0;
        }

        /// <summary>
        /// Определяет, больше или равен левый операнд правового
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Boolean operator >=(ClientVersion x, ClientVersion y)
        {
            return x.CompareTo(y) >= 0;
        }

        /// <summary>
        /// Определяет, меньше ли левый операнд правового
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Boolean operator <(ClientVersion x, ClientVersion y)
        {
            return x.CompareTo(y) < 0;
        }

        /// <summary>
        /// Определяет, меньше или равен левый операнд правового
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Boolean operator <=(ClientVersion x, ClientVersion y)
        {
            return x.CompareTo(y) <= 0;
        }

        /// <summary>
        /// Приводит значение к типу ClientVersion
        /// </summary>
        /// <param name="value">Значение для приведения</param>
        /// <returns></returns>
        public static explicit operator ClientVersion(Int32 value)
        {
            // The constructor below performs the same check but throws
            // ArgumentOutOfRangeException. A cast from a negative value throws
            // InvalidOperationException first.
            if (value < 0)
                throw new InvalidOperationException("Значение должно быть выше или равно нулю.");
            return new ClientVersion(value);
        }

        public static explicit operator Int32(ClientVersion value)
        {
            return value.RawValue;
        }

        public override String ToString()
        {
            if (OldStyle)
                return String.Format("1.{0}", _value);
            else
            {
                String version = String.Empty;
                String systemType = String.Empty;
                // Build values above 2 get no system label. The formatted string then keeps a
                // trailing space after the version numbers.
                if (Build == 0)
                    systemType = "(64 bit)";
                else if (Build == 1)
                    systemType = "(32 bit)";
                else if (Build == 2)
                    systemType = "for Windows XP";

                if (Revision == 0)
                {
                    // When the assembly revision is 0, the "build" suffix is left out entirely.
                    if (RevisionAssembly == 0)
                        version = String.Format("{0}.{1} {2}", Major, Minor, systemType);
                    else
                        version = String.Format("{0}.{1} {2} build {3}", Major, Minor, systemType, RevisionAssembly);
                }
                else
                {
                    if (RevisionAssembly == 0)
                        version = String.Format("{0}.{1}.{2} {3}", Major, Minor, Revision, systemType);
                    else
                        version = String.Format("{0}.{1}.{2} {3} build {4}", Major, Minor, Revision, systemType, RevisionAssembly);
                }

                if (String.IsNullOrEmpty(version))
                    return String.Empty;
                return version;
            }
        }

        public override Boolean Equals(object obj)
        {
            if (obj is ClientVersion)
                return this.Equals((ClientVersion)obj);
            return false;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public Boolean Equals(ClientVersion other)
        {
            return _value == other._value;
        }

        /// <summary>
        /// Сравнивает текущий объект с другим объектом того же типа
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            if (obj is ClientVersion)
                return CompareTo((ClientVersion)obj);
            // Null or another type throws here as well. This differs from the usual convention,
            // where null sorts first.
            throw new ArgumentException("obj не является типом ClientVersion.", "obj");
        }

        /// <summary>
        /// Сравнивает текущий экземпляр с версией
        /// </summary>
        /// <param name="other">Версия, с которой необходимо сравнить</param>
        /// <returns></returns>
        public Int32 CompareTo(ClientVersion other)
        {
            //this > other = 1
            //this == other = 0
            //this < other = -1
            return _value.CompareTo(other._value);
        }
    }
}
