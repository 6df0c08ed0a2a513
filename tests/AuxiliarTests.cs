using BLL;
using Xunit;

namespace Tests
{
    public class AuxiliarTests : BaseDatos
    {
        [Fact]
        public void VerificarRut()
        {
            AuxiliarBLL aux = new AuxiliarBLL();
            Assert.True(aux.verificarRut("12-4"));
            Assert.True(aux.verificarRut("124"));
            Assert.True(aux.verificarRut(" 12-4"));
            Assert.True(aux.verificarRut("6-K"));
            Assert.True(aux.verificarRut("6-k"));
            Assert.False(aux.verificarRut("12-5"));
        }
    }
}
