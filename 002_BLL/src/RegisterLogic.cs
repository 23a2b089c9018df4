/*
 * Forwards serial-number and machine-code checks and updates to a RegisterProvider and returns its
 * integer results unchanged. The meaning of each integer is set by the provider.
 */
using Model;
using DAL;

namespace BLL
{
    public class RegisterLogic
    {

        /// <summary>
        /// One provider per RegisterLogic, shared by all five methods.
        /// </summary>
        RegisterProvider dal = new RegisterProvider();

        //序列号校验
        public int GetXulieByWebService(string xulie)
        {
            return dal.GetXulieByWebService(xulie);
        }
        //取剩余次数
        public int GetXulieCountByWebService(string xulie)
        {
            return dal.GetXulieCountByWebService(xulie);
        }
        //调取服务器端程序使用：机器码校验
        public int GetMachineCodeByWebService(string machineCode)
        {
            return dal.GetMachineCodeByWebService(machineCode);
        }
        //服务器端程序使用：插入机器码
        public int UpdateXulieByWebService(string machineCode, string xulie)
        {
            // The machine code comes first and the serial second, in the same order as the
            // provider's parameters.
            return dal.UpdateXulieByWebService(machineCode, xulie);
        }
        //服务器端程序使用：修改使用次数
        public int UpdateXulieCountByWebService(string xulie)
        {
            return dal.UpdateXulieCountByWebService(xulie);
        }
    }
}
