using System;


namespace SystemAnnotations
{
    class KeyAttribute : Attribute
    {
    }
}
