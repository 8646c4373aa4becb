/*
 * Declares an abstract base class with 99 abstract methods, each taking no arguments and returning
 * nothing, and with no fields or implemented members. A concrete subclass compiles only if it
 * overrides every one of them. So adding a declaration here forces a matching override in each
 * concrete derived class. Calls made through a PlaceholderBase reference run the override of the
 * object's actual type.
 */
using dummy_ptr;

namespace dummy_ptr
{
    /// <summary>
    /// Being abstract, it cannot be instantiated directly, so code always works with an instance of
    /// a derived type. With no constructor declared, derived constructors chain to the implicit
    /// parameterless one.
    /// </summary>
    abstract class PlaceholderBase
    {
        /// <summary>
        /// Like every member below, it takes no arguments and returns nothing. An override can only
        /// act on its own object's state or on state reachable from it.
        /// </summary>
        public abstract void m000001();
        public abstract void m000003();
        public abstract void m00000A();
        public abstract void m00001B();
        public abstract void m000020();
        public abstract void m000029();
        public abstract void m000039();
        public abstract void m000047();
        public abstract void m000059();
        public abstract void m000071();
        public abstract void m000084();
        public abstract void m00008B();
        public abstract void m000090();
        public abstract void m000099();
        public abstract void m0000A0();
        public abstract void m0000AA();
        public abstract void m0000C3();
        public abstract void m0000CD();
        public abstract void m0000D8();
        public abstract void m0000E2();
        public abstract void m0000EE();
        public abstract void m000103();
        public abstract void m000110();
        public abstract void m000122();
        public abstract void m00013B();
        public abstract void m000146();
        public abstract void m000152();
        public abstract void m00015D();
        public abstract void m000170();
        public abstract void m00018F();
        public abstract void m0001B5();
        public abstract void m0001E7();
        public abstract void m0001ED();
        public abstract void m000206();
        public abstract void m00022F();
        public abstract void m00023B();
        public abstract void m000246();
        public abstract void m00025A();
        public abstract void m000287();
        public abstract void m00029A();
        public abstract void m0002A7();
        public abstract void m0002AC();
        public abstract void m0002C6();
        public abstract void m0002CF();
        public abstract void m0002D9();
        public abstract void m0002E9();
        public abstract void m0002FE();
        public abstract void m00030C();
        public abstract void m000313();
        public abstract void m00031E();
        public abstract void m000333();
        public abstract void m000380();
        /// <summary>
        /// The names carry hexadecimal-looking suffixes that increase down the list. Keeping new
        /// declarations in that order makes it easier to check a subclass's overrides against this
        /// list.
        /// </summary>
        public abstract void m000385();
        public abstract void m000386();
        public abstract void m00038A();
        public abstract void m00038B();
        public abstract void m00038C();
        public abstract void m00038D();
        public abstract void m00039B();
        public abstract void m0003A8();
        public abstract void m0003AE();
        public abstract void m0003E5();
        public abstract void m0003F8();
        public abstract void m0003FB();
        public abstract void m000400();
        public abstract void m000403();
        public abstract void m000414();
        public abstract void m00041E();
        public abstract void m000427();
        public abstract void m000430();
        public abstract void m00043A();
        public abstract void m000440();
        public abstract void m00044F();
        public abstract void m00045C();
        public abstract void m000470();
        public abstract void m000476();
        public abstract void m00047E();
        public abstract void m000486();
        public abstract void m000487();
        public abstract void m000488();
        public abstract void m000489();
        /// <summary>
        /// None of these methods is sealed in this class, so an intermediate subclass's override
        /// can itself be overridden again further down the hierarchy.
        /// </summary>
        public abstract void m000494();
        public abstract void m000498();
        public abstract void m00049B();
        public abstract void m0004B9();
        public abstract void m0004BA();
        public abstract void m0004C2();
        public abstract void m0004C3();
        public abstract void m0004C5();
        public abstract void m0004C7();
        public abstract void m0004CD();
        public abstract void m0004DC();
        public abstract void m0004E3();
        public abstract void m0004EA();
        public abstract void m0004EB();
        public abstract void m0004ED();
        public abstract void m00051B();
        public abstract void m00051D();
        /// <summary>
        /// Removing a declaration here also requires removing the matching override in each
        /// subclass. An override that has no abstract or virtual member to replace fails to
        /// compile.
        /// </summary>
        public abstract void m000521();
    }
}
